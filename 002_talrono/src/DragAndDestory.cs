/*
 * Makes a UI element draggable and disposable. Drag start moves it under the FightSet two levels
 * up and makes it follow the pointer every frame. Drag end runs the optional callback with
 * destoryparam, then destroys the object.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class DragAndDestory : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    UIObjFollowMouse1 uifollow; 
    FightSet fc;

    public object destoryparam;
    public Action<object> ondestory;

    void Start()
    {

    }

    void Update()
    {
        if (uifollow != null)
        {
            uifollow.updatePos();
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // This must run before SetParent, because the FightSet is found through the element's
        // original parent chain.
        fc = transform.parent.parent.GetComponent<FightSet>();
        this.transform.SetParent(fc.transform);

        uifollow = new UIObjFollowMouse1(this.transform.GetComponent<RectTransform>(), Vector2.zero, null, fc.transform);
    }

    public void OnDrag(PointerEventData eventData)
    {

    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (ondestory != null)
        {
            ondestory(destoryparam);
        }
        Destroy(this.gameObject);
    }
}
