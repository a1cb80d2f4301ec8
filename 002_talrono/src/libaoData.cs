/*
 * Two int fields, both zero by default in a new value.
 */
using UnityEngine;

public struct libaoData
{
    public int lingquAwardKey;
    public int allcastZuanshi;

}
