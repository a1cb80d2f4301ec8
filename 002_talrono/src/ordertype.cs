/*
 * Sort keys with explicit codes 0 to 6; zhanli is the default.
 */
using UnityEngine;
[System.Serializable]
public enum ordertype
{
    zhanli = 0,
    type = 1,
    lv = 2,
    time = 3,
    star = 4,
    pinji = 5,
    suipian=6
    
}
