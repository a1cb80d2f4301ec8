/*
 * Content size fitter that pads the fitted width by sidex and does no vertical fitting, because
 * that override is empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyContentSizeFiltter : ContentSizeFitter {

	public float	sidex;
	public float 	sidey;

	public override void SetLayoutHorizontal ()
	{
		base.SetLayoutHorizontal ();


		RectTransform rt = transform as RectTransform;

		// Runs after the base fit, so sidex is added on top of the preferred width.
		rt.sizeDelta = new Vector2 (rt.sizeDelta.x+sidex, rt.sizeDelta.y);

	}

	public override void SetLayoutVertical ()
	{
	}
	
}
