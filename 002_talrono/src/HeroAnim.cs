/*
 * Drives a hero's Animator by RoleAnimState, whose enum names are used as Animator state names.
 * PlayAnim cross-fades into a state, and its callback overload waits for the state's length from
 * the sibling HeroRes before calling back. hurt and skillEnd turn a state name string back into
 * the enum and pass it to hurtAction or stateEndAction.
 */
using UnityEngine;
using System.Collections;
using System;

public class HeroAnim : MonoBehaviour
{
    Animator anim;
    HeroRes res;

    public Action<RoleAnimState> hurtAction;
    public Action<RoleAnimState> stateEndAction;
    void Start()
    {
        anim = GetComponent<Animator>();
        PlayAnim(RoleAnimState.idle_re);
        res = GetComponent<HeroRes>();
    }


    void Update()
    {

    }


    public void PlayAnim(RoleAnimState t, float translateDuring = 0.1f)
    {
        // Only layer 0 is checked, and asking for the state already playing does not restart it.
        if (!isCurAnim(t))
        {
            anim.CrossFade(t.ToString(), translateDuring);
        }
    }

    public void PlayAnim(RoleAnimState t, Action<HeroAnim> end, float translateDuring = 0.1f)
    {
        PlayAnim(t, translateDuring);
        // The stored length is multiplied by 0.001 to get the wait in seconds, so 1500 gives 1.5
        // s. res is set in Start, so this overload needs Start to have run first.
        float timeok = res.getStateInfo(t).length * 0.001f;
        StartCoroutine(after(timeok, end));
    }
    IEnumerator after(float k, Action<HeroAnim> end)
    {
        yield return new WaitForSeconds(k);
        end(this);
    }

    public bool isCurAnim(RoleAnimState state)
    {
        return anim.GetCurrentAnimatorStateInfo(0).IsName(state.ToString());
    }

    void hurt(string stateName)
    {
        // Enum.Parse throws if the name matches no RoleAnimState member.
        RoleAnimState state = (RoleAnimState)Enum.Parse(typeof(RoleAnimState), stateName);
        if (hurtAction != null)
        {
            hurtAction(state);
        }
    }

    /// <summary>
    /// 如果动画里面有结束标志，会计算结算
    /// </summary>
    void skillEnd(string skillName)
    {
        PlayAnim(RoleAnimState.idle_pre);
        if (stateEndAction != null)
        {
            stateEndAction((RoleAnimState)Enum.Parse(typeof(RoleAnimState), skillName));
        }
    }
}
