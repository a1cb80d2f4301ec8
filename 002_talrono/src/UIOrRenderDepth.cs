/*
 * At Start, gives active canvas graphics and renderers under this object, itself included, the
 * sorting depth held in order.
 */
using UnityEngine;

public class UIOrRenderDepth : MonoBehaviour {


	public int order;
	
	// Use this for initialization
	void Start ()
	{

		CanvasRenderer[] canvasM = (CanvasRenderer[])GetComponentsInChildren<CanvasRenderer>();
		
		if(canvasM!=null)
		{
			for(int i=0;i<canvasM.Length;i++)
			{
		
				Canvas canvas = canvasM[i].GetComponent<Canvas>();
				
				// A CanvasRenderer without its own Canvas gets a new overriding one. An existing
				// Canvas is changed only when it sits on this object, so other nested canvases
				// keep their order.
				if(canvas == null)
				{
					canvas = canvasM[i].gameObject.AddComponent<Canvas>();
					canvas.overrideSorting = true;
					canvas.sortingOrder = order;
				}
				else if(canvas.transform == transform)
				{
					canvas.overrideSorting = true;
					canvas.sortingOrder = order;
				}
			}
			
		}
		
		Renderer[] rendererM = (Renderer[])GetComponentsInChildren<Renderer>();
		
		if(rendererM!=null && rendererM.Length>0)
		{
			foreach (Renderer renderer in rendererM)
			{
				// Unlike canvases, every Renderer found is overwritten.
				renderer.sortingOrder = order;
			}
			
		}
		
	}

	void OnEnable ()
	{


	}

}
