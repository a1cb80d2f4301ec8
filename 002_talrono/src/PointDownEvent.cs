using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

/// <summary>
/// Invokes onPointDown on pointer down while enable is true; the public helpers activate,
/// deactivate or destroy a given GameObject.
/// </summary>
public class PointDownEvent : MonoBehaviour , IPointerDownHandler {

	public UnityEvent onPointDown;

	public bool enable = true;

	

	#region IPointerDownHandler implementation
	public void OnPointerDown (PointerEventData eventData)
	{
		if (onPointDown != null&&enable) {
			onPointDown.Invoke();
		}
	}
	#endregion


	public void closeObj(GameObject obj){

		obj.SetActive(false);
	}

	public void openObj(GameObject obj){
		
		obj.SetActive(true);
	}

	public void destoryObj(GameObject obj){

		Destroy(obj);
	}

}
