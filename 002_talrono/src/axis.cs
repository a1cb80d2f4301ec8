/*
 * Axis codes 0, 1 and 2 for x, y and z.
 */
using UnityEngine;

public enum axis {
    x = 0,
    y=1,
    z=2


}
