/*
 * Starts a drag through DragManager's static instance when this element is pressed and ends it on
 * release, so a DragManager must have run Start first.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TestDrag : MonoBehaviour,IPointerDownHandler,IPointerUpHandler {
    RectTransform rect;
	// Use this for initialization
	void Start () {
        rect = GetComponent<RectTransform>();
	}
    #region IPointerDownHandler 成员

    public void OnPointerDown(PointerEventData eventData)
    {
        DragManager.self.setDrag(rect);
    }


    public void OnPointerUp(PointerEventData eventData)
    {
        DragManager.self.cancelDrag();
    }

    #endregion
}
