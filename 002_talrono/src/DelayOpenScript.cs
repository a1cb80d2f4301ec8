/*
 * On enable, waits delay seconds and then turns script on. On disable, cancels the wait and turns
 * script off, so re-enabling restarts the delay.
 */
using UnityEngine;
using System.Collections;

public class DelayOpenScript : MonoBehaviour
{

	public float delay;
	public MonoBehaviour script;
	
	void OnEnable()
	{
		StartCoroutine(delayOpen());
	}
	
	IEnumerator delayOpen()
	{
		yield return new WaitForSeconds(delay);
		
		script.enabled = true;
	}
	
	void OnDisable()
	{
		StopAllCoroutines();
		script.enabled = false;
	}

}
