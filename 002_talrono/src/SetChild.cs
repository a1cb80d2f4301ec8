/*
 * Pairs a Transform with an action that takes a Transform.
 */
using UnityEngine;
using System;
public struct SetChild
{
    public Transform t;
    public Action<Transform> ac;
}
