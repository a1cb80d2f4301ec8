/*
 * Holds a hero model's icons, key bone transforms and per-state animation info. getStateInfo looks
 * up an AnimStateInfo by state. preProcess fills the four bone fields by matching substrings
 * against the names of every descendant transform, collected by FindModelEffectPoint.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class HeroRes : MonoBehaviour
{
    public Texture2D headIcon;
    public Texture2D[] skillIcons;
    public Texture2D cardIMG;
    public Texture2D cardDisableIMG;

    public Transform rightHandT;
    public Transform leftHandT;
    public Transform headT;
    public Transform bodyCenterT;
    public List<AnimStateInfo> animStateList = new List<AnimStateInfo>();

    Dictionary<RoleAnimState, AnimStateInfo> animStateInfos = new Dictionary<RoleAnimState, AnimStateInfo>();
    public AnimStateInfo getStateInfo(RoleAnimState state)
    {
        // The lookup is built once, on the first call, so entries added to animStateList
        // afterwards are not seen. A repeated state makes Add throw, and an absent state makes the
        // indexer throw KeyNotFoundException.
        if (animStateInfos.Count == 0)
        {
            foreach (AnimStateInfo animS in animStateList)
            {
                animStateInfos.Add(animS.state, animS);
            }
        }
        return animStateInfos[state];
    }

    public void preProcess()
    {
        FindModelEffectPoint find = new FindModelEffectPoint(this.gameObject);
        rightHandT = find.findTConainsName(new string[] { "Hand", "R" });
        leftHandT = find.findTConainsName(new string[] { "Hand", "L" });
        headT = find.findTConainsName(new string[] { "Bip001 Head" });
        // Head and body center each fall back to a second bone name when the first is not found,
        // and either may still end up null.
        if (headT == null)
        {
            headT = find.findTConainsName(new string[] { "Bip001 Neck" });
        }
        bodyCenterT = find.findTConainsName(new string[] { "Bip001 Spine2" });
        if (bodyCenterT == null)
        {
            bodyCenterT = find.findTConainsName(new string[] { "Bip001 Spine1" });
        }
    }
}

public class FindModelEffectPoint
{
    private List<Transform> allT = new List<Transform>();
    public FindModelEffectPoint(GameObject model)
    {
        RecursiveGetT(model);
    }

    public Transform findTConainsName(string[] name)
    {
        foreach (Transform t in allT)
        {
            bool isHave = true;
            // A transform matches only if its name contains every given substring, case-sensitive,
            // so { "Hand", "R" } needs both. The first match in depth-first order wins, and no
            // match gives null.
            for (int i = 0; i < name.Length; i++)
            {
                if (!t.name.Contains(name[i]))
                {
                    isHave = false;
                }
            }
            if (isHave) { return t; }
        }
        return null;
    }

    private void RecursiveGetT(GameObject parentGameObject)
    {
        // Collects descendants but not the model itself, in depth-first order: each child comes
        // right before its own children.
        foreach (Transform t in parentGameObject.transform)
        {
            allT.Add(t);
            RecursiveGetT(t.gameObject);
        }
    }
}
