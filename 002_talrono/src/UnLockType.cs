/*
 * Unlock grades 0 to 4; TollgateScoreType uses the same names at 1 to 5.
 */
using UnityEngine;

public enum UnLockType
{
    locked,
    normal,
    good,
    verygood,
    beautiful
}
