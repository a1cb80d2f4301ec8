/*
 * Holds a moving Transform, a Vector3 control point and a target Transform.
 */
using UnityEngine;

public struct bezier2MoveInfo
{

    public UnityEngine.Transform moveobj;

    public UnityEngine.Vector3 controlPos;

    public UnityEngine.Transform toobj;
}
