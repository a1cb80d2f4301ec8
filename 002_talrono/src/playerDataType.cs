/*
 * Player data event codes; code 1 is unassigned between selServer and createPlayer.
 */
using UnityEngine;

public enum playerDataType
{
    selServer = 0,
    createPlayer = 2,
    enterGame = 3,
    lvUp = 4,
    exitGame = 5,

}
