/*
 * Holds inspector-assigned sprites and a gray material for other code to read.
 */
using UnityEngine;

public class StaticIconRes : MonoBehaviour {

    public Sprite[] sps;
    public Material grayMat;
}
