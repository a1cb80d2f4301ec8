/*
 * Reports a press on a slot to the PackItemDragManager singleton as a selection, and the pointer
 * leaving the slot as a cancel.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PackElementDrag : MonoBehaviour, IPointerDownHandler , IPointerExitHandler {
	
    private PackElement e;
    void Start()
    {
	    e = GetComponent<PackElement>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
	    PackItemDragManager.self.setSelect(e);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
	    PackItemDragManager.self.cancelSelect();
    }
}
