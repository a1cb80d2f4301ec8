/*
 * Wraps a RoleInfo built from key, level, star, card index and pinjie, calling reCalculateProperty
 * at once so its derived stats are ready.
 */
using UnityEngine;
using talrono.evderex;

public class roleFightInfo
{
    public RoleInfo ri;

    public roleFightInfo(int roleKey, int lv, int star, int selCardIndex, int pinjie)
    {
        ri = new RoleInfo(roleKey, lv, 0, star, 0, selCardIndex, pinjie);
        ri.reCalculateProperty();
    }

}
