/*
 * Button that reports pointer clicks as pointClickEvent, carrying its own GameObject, only while
 * interactable, bypassing the base click handling.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MyBtn : Button {

    public event System.Action<GameObject> pointClickEvent;
    public override void OnPointerClick(PointerEventData eventData)
    {
        if ((pointClickEvent != null)&&interactable)
        {
            pointClickEvent(gameObject);
        }
    }
}
