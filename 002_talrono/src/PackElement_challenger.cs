using UnityEngine;

/// <summary>
/// Has no behavior of its own beyond the PackElement base.
/// </summary>
public class PackElement_challenger : PackElement {

    // Use this for initialization
    void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
