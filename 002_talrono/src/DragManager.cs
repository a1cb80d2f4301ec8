/*
 * Moves a UI RectTransform to follow the mouse during a drag, through a static instance that
 * pointer handlers call. setDrag records the item and disables the scroll view, cancelDrag
 * restores both, and Update repositions the item each frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class ClipUse {
}

public class DragManager:MonoBehaviour {

    public static DragManager self;
    public RectTransform dragitem;

    public UnityEngine.UI.ScrollRect scroll;

    RectTransform parentrect;
    public Vector2 mouseoffset;
    public void Start()
    {
        self = this;
    }
    void Enabled() {
       self=this ;
    }

    public void setDrag(RectTransform rect) {

        dragitem = rect;
        scroll.enabled = false;

        
        parentrect = rect.parent.GetComponent<RectTransform>();
        // Stores the pointer's position inside the item, which Update subtracts so the item keeps
        // its grab point instead of jumping to put its pivot under the cursor.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(rect, Input.mousePosition, null, out this.mouseoffset);

    }

    public void cancelDrag()
    {
        dragitem = null;
        scroll.enabled = true;
        parentrect = null;
    }

    public void Update() {
        if (dragitem != null)
        {
            Vector2 localPoint;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(parentrect, Input.mousePosition, null, out localPoint);

            dragitem.anchoredPosition = localPoint - mouseoffset;

            Debug.Log(localPoint);
        }
    }

}
