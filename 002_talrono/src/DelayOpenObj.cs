/*
 * On enable, waits delay seconds and then activates obj. On disable, cancels the wait and hides
 * obj at once, so each enable restarts the delay.
 */
using UnityEngine;
using System.Collections;

public class DelayOpenObj : MonoBehaviour
{

	public float delay;
	public GameObject obj;
	
	void OnEnable()
	{
		StartCoroutine(delayOpen());
	}
	
	IEnumerator delayOpen()
	{
		yield return new WaitForSeconds(delay);
		
		obj.SetActive(true);
	}
	
	void OnDisable()
	{
		StopAllCoroutines();
		obj.SetActive(false);
	}

}
