/*
 * Slides pagerect between startpos and endpos to toggle a page open or closed, and reorders bgimg
 * at the end of opening and at the start of closing.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using talrono.evderex;

public class SectionManager : MonoBehaviour {

	public RectTransform pagerect;

	public Vector2 endpos = new Vector2(-61, 10);
	public Vector2 startpos = Vector2.zero;
	public Pack p;
	public Transform bgimg;

	bool opened;

	public PackElement_Stage selElement;


	IEnumerator Start()
	{
		yield return null;
	}

	public void OpenStage()
	{
		// Stopping first lets a second press reverse a slide midway instead of running two
		// animations on the same RectTransform.
		StopAllCoroutines();
		if(!opened)
		{
			opened = true;
			StartCoroutine(openProc());
		}
		else
		{
			opened = false;
			StartCoroutine (closeProc ());
		}

	}

	IEnumerator openProc()
	{
		// Each frame closes a quarter of the remaining gap, e.g. 100 units becomes 75, then 56.25,
		// and the position snaps once within 16 units.
		while(Vector2.Distance(endpos,pagerect.anchoredPosition)>16)
		{
			pagerect.anchoredPosition = Vector2.Lerp(pagerect.anchoredPosition, endpos, 0.25f);
			yield return null;
		}
		pagerect.anchoredPosition = endpos;
		bgimg.SetSiblingIndex(transform.GetSiblingIndex()-1);
	}

	IEnumerator closeProc()
	{
		setTollgate();
		bgimg.SetSiblingIndex (0);
		while(Vector2.Distance(startpos,pagerect.anchoredPosition)>16)
		{
			pagerect.anchoredPosition = Vector2.Lerp(pagerect.anchoredPosition, startpos, 0.25f);
			yield return null;
		}
		
		pagerect.anchoredPosition = startpos;
	}
	
	void setTollgate()
	{
	}
	
}
