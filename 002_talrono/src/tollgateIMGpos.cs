/*
 * Image positions coded 0 to 2: left, right and cg.
 */
using UnityEngine;

public enum tollgateIMGpos {
    left,
    right,
    cg

}
