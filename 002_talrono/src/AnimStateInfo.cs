/*
 * Serializable records for one role animation: its RoleAnimState, a tag string, its length and
 * looping, timed events naming a method with up to three string parameters, and collision entries.
 */
using UnityEngine;

[System.Serializable]
public struct AnimStateInfo
{
    public RoleAnimState state;//动作状态
    public string stateType;//可能存放 正常攻击，技能1，2,3等标识符
    
    public int length;//动作长度
    public bool loop;
    public AnimStateEventInfo[] events;
    public SkillCollsion[] skillcollison;
}

[System.Serializable]
public struct AnimStateEventInfo
{
    public string eventName;//方法名
    public int fireTime;
    public string param1;//参数1
    public string param2;
    public string param3;
}

public struct SkillCollsion
{
    public string type;
    public string angle;
    public string offset;

}
