/*
 * Stores a prefab reference; ExecuteInEditMode also runs it inside the editor.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class PrefabInstance : MonoBehaviour {

    public GameObject prefab;
	public PrefabInstance () {}
}
