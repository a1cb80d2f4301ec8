/*
 * Sizes the child bar's width to min/max of this view's width; e.g. 30 of 120 on a width of 200
 * gives 50.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProcessView : MonoBehaviour{
	public RectTransform bar;
	public float width;
	int min;
	public int getMin()
	{
		return min;
	}
	public void setPersent(int min,int max)
	{
		if (bar == null) {
			bar=transform.Find("bar").GetComponent<RectTransform>();
			width=GetComponent<RectTransform>().rect.size.x;
		}
		this.min=min;
		float persent=(float)min/max;

		bar.sizeDelta = new Vector2(width*persent,bar.sizeDelta.y);
	}
}
