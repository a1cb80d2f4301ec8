/*
 * When the scene starts, logs a fixed address and opens it in the assigned WebMediator view, then
 * logs a local file path.
 */
using UnityEngine;

public class TestUse : MonoBehaviour {
    public WebMediator WebView;

	void Start () {
        string url = "http://blog.csdn.net/sample_user/article/details/10000001";
        string url2 = "http://203.0.113.68/zb.html";
        Debug.Log(url2);
        WebView.Show(url2);
        Debug.Log("file:///D:/workspace/bb/trunk/project/code/client/Assets/Resources/zb.html");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
