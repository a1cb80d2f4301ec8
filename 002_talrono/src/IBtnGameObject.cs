/*
 * Contract for objects raising press, release and button-style release events, each passing a
 * GameObject.
 */
using UnityEngine;
using System;
public interface IBtnGameObject {
    event Action<GameObject> onMouseDown;
    event Action<GameObject> onMouseUp;
    event Action<GameObject> onMouseUpAsBtn;
}
