using UnityEngine;

public class TestWeb : MonoBehaviour {

	// Use this for initialization
	void Start () {
     
        // Seed 100 repeats these values each run. The integer results span 1 to 99.
        Random.InitState(100);
        Debug.Log(Random.Range(1, 100));
        Debug.Log(Random.Range(1, 100));
        Debug.Log(Random.Range(1, 100));
        Debug.Log(Random.Range(1, 100));
        Debug.Log(Random.Range(0.1f, 22));
        
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
