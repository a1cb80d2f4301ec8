using System;
using UnityEngine;

/// <summary>
/// Transform helpers, also called as extension methods (t.hideAllChild()).
/// </summary>
public static class TransformExtern
{
    /// <summary>
    /// Deactivates every direct child; the transform itself stays active.
    /// </summary>
    public static void hideAllChild(this Transform t)
    {
        for (int i = 0; i < t.childCount; i++)
        {
            t.GetChild(i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Activates every direct child again, undoing hideAllChild.
    /// </summary>
    public static void showAllChild(this Transform t)
    {
        for (int i = 0; i < t.childCount; i++)
        {
            t.GetChild(i).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Calls ac for each direct child, in sibling order.
    /// </summary>
    public static void getFirstLevelChild(this Transform t, Action<Transform> ac)
    {
        for (int i = 0; i < t.childCount; i++)
        {
            ac(t.GetChild(i));
        }
    }

    /// <summary>
    /// Calls ac for every child at any depth, each parent before its own children; t itself is not
    /// passed.
    /// </summary>
    public static void ProcessChildRecursive(this Transform t, Action<Transform> ac)
    {
        for (int i = 0; i < t.childCount; i++)
        {
            Transform c = t.GetChild(i);
            ac(c);
            c.ProcessChildRecursive(ac);
        }
    }

    /// <summary>
    /// Destroys every child object at once (DestroyImmediate), so it also works in the editor;
    /// the last child goes first because each one leaves the list as it is destroyed.
    /// </summary>
    public static void destoryChildImmedity(this Transform t)
    {
        for (int i = t.childCount - 1; i >= 0; i--)
        {
            UnityEngine.Object.DestroyImmediate(t.GetChild(i).gameObject);
        }
    }
}
