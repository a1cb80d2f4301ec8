/*
 * Plays the lines in duibaiStrs one by one in a text box: show stores a completion callback, shows
 * the panel and starts a coroutine that types each line, reports its index to onDuiBai and waits
 * for a click. After the last line it sets hasShowEnd, runs the callback and hides the panel.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class DuiBai : MonoBehaviour {
public GameObject duipaiParent;
public Text duibai;
public string[] duibaiStrs;
System.Action endac;
bool interruptSay;

public System.Action<int> onDuiBai;

void Start () {
}

public bool hasShowEnd;
public void show (System.Action endAction) {
	endac = endAction;
	hasShowEnd = false;
	duipaiParent.SetActive(true);
	StartCoroutine(duibaiProc());
}

IEnumerator duibaiProc () {
	for (int i = 0; i < duibaiStrs.Length; i++) {
		string duibaiStr = duibaiStrs[i];
		// Holding Q as a line starts skips the remaining lines, but the end steps below still run.
		if (Input.GetKey(KeyCode.Q)) {
			Debug.Log("break");
			break;
		}
		yield return TextFuncs.slowShow(duibai, duibaiStr, delegate {
			return interruptSay;
		});
		if (onDuiBai != null) {
			onDuiBai(i);
		}
		duibai.text = duibaiStr;
		interruptSay = false;
		if (interruptSay) {
			yield return new WaitForEndOfFrame();
			yield return new WaitForEndOfFrame();
			yield return new WaitMouseDown();
		}
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		yield return new WaitMouseDown();
	}
	Debug.Log("end");
	hasShowEnd = true;
	onSayEnd();
	duipaiParent.SetActive(false);
}

void onSayEnd () {
	if (endac != null) {
		endac();
	}
}
}
