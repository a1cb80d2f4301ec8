/*
 * Each time this component is enabled, it waits delay seconds and then deactivates obj. Disabling
 * the component first cancels the pending wait.
 */
using UnityEngine;
using System.Collections;

public class DelayCloseObj : MonoBehaviour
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
		
		obj.SetActive(false);
	}
	
	void OnDisable()
	{
		StopAllCoroutines();
	}

}
