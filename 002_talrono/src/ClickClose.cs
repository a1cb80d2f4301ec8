/*
 * Clicking this object deactivates clickgameobj, or this object itself when clickgameobj is unset,
 * but only while inactive is true.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ClickClose : MonoBehaviour, IPointerClickHandler
{

    public GameObject clickgameobj;

    public bool inactive=true;

    public void OnPointerClick(PointerEventData eventData)
    {
        if( inactive )
        {
            if (clickgameobj == null)
                gameObject.SetActive(false);
            else
                clickgameobj.SetActive(false);
        }
    }
}
