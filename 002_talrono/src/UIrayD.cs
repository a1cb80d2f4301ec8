using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;

/// <summary>
/// Passes pointer down, up and click on to the next object under the pointer, so objects beneath
/// this one still get them.
/// </summary>
public class UIrayD :MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler {
	

	#region IPointerDownHandler implementation
	
	public void OnPointerDown (PointerEventData eventData)
	{
		PassEvent<IPointerDownHandler>(eventData, ExecuteEvents.pointerDownHandler);
	}
	#endregion
	#region IPointerUpHandler implementation
	
	public void OnPointerUp (PointerEventData eventData)
	{
		PassEvent<IPointerUpHandler>(eventData, ExecuteEvents.pointerUpHandler);
	}
	#endregion

	#region IPointerClickHandler implementation

	public void OnPointerClick (PointerEventData eventData)
    {
        // A click is sent as submit first and then as click, each to the first other hit found.
        PassEvent<ISubmitHandler>(eventData, ExecuteEvents.submitHandler);
		PassEvent<IPointerClickHandler>(eventData,ExecuteEvents.pointerClickHandler);
    }
	#endregion

    /// <summary>
    /// Raycasts every target at the pointer and sends the event to the first result that is not the
    /// event system's current hit, then stops. If every hit is that object, nothing receives the
    /// event.
    /// </summary>
    public void PassEvent<T>(PointerEventData data, ExecuteEvents.EventFunction<T> function)
        where T : IEventSystemHandler
    {
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(data, results);
        GameObject current = data.pointerCurrentRaycast.gameObject;
        for (int i = 0; i < results.Count; i++)
        {
            if (current != results[i].gameObject)
            {
				UnityEngine.EventSystems.ExecuteEvents.Execute(results[i].gameObject, data, function);   
                break;
            }
        }  
    }
  
}
