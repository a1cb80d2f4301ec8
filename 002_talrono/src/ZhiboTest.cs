using UnityEngine;

/// <summary>
/// Has no behaviour; Start and Update do nothing.
/// </summary>
public class ZhiboTest : MonoBehaviour {

    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {

    }
}
