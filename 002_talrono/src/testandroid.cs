using UnityEngine;

/// <summary>
/// Empty component: attaching it adds no behaviour at all.
/// </summary>
public class testandroid : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
