/*
 * Each time this component is enabled, it waits delay seconds and then destroys obj. Disabling the
 * component first cancels the pending destroy.
 */
using UnityEngine;
using System.Collections;

public class DelayDestoryObj : MonoBehaviour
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
		
		
		Object.Destroy(obj);
	}
	
	void OnDisable()
	{
		StopAllCoroutines();
	}

}
