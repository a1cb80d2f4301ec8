/*
 * Six directions coded 0 to 5, paired as left/right, forward/back and top/down.
 */
using UnityEngine;

public enum s_Coorder3Side {
    left=0,
    right=1,
    forward=2,
    back=3,
    top=4,
    down=5
}
