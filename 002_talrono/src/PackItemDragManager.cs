/*
 * Decides when a pressed pack slot becomes a drag. setSelect records the slot and press position
 * and restarts a timer. While the left button is held, Update starts a drag either after 0.25 s
 * within 10 pixels with no exit, or at once after moving more than 20 pixels to the right.
 * Releasing the button stops any drag and drops the selection. Subclasses supply startDrag and
 * stopDrag.
 */
using UnityEngine;

public class PackItemDragManager : MonoBehaviour
{
    private PackElement curSelectItem;

    private bool leaveSelect ;		
    private bool leaveYdrag ;		
    
    private Vector3 setSelMousePos;
    private bool dragSelectItem;

    private UnityTimer selectTimer;

    public static PackItemDragManager self;

    void OnEnable()
    {
	    // The most recently enabled instance becomes the shared one.
	    self = this;
	    
	    selectTimer = new UnityTimer();
    }

    void OnDestroy()
    {
	    self = null;
    }

    public void setSelect(PackElement e )
    {
	    selectTimer.start();
	    curSelectItem = e;
	    leaveSelect = false;
	    leaveYdrag = false;
	    dragSelectItem = false;
	    setSelMousePos = Input.mousePosition;
	    Debug.Log("setSelect");
    }

    public void cancelSelect()
    {
	    leaveSelect = true;
    }

    public PackElement dragItem => curSelectItem;
	
	protected virtual void Update()
    {
	    if ( curSelectItem != null )
	    {
		    if ( Input.GetMouseButton(0))
		    {
			    if ( dragSelectItem == false )
			    {
				    if ( selectTimer.timeElapse > 0.25f  && Vector3.Distance(setSelMousePos , Input.mousePosition) < 10 && leaveSelect == false)
				    {
					    dragSelectItem = true;
					    startDrag(curSelectItem);
				    }
				    else if ( Input.mousePosition.x - setSelMousePos.x > 20 && dragSelectItem == false )
				    {
					    dragSelectItem = true;
					    startDrag(curSelectItem);
				    }
			    }
			    
		    }
		    else if ( Input.GetMouseButtonUp(0))
		    {
			    if ( dragSelectItem == true )
			    {
				    dragSelectItem = false;
				    stopDrag(curSelectItem);
			    }
			    // The selection is cleared on release even when no drag started.
			    curSelectItem = null;
		    }
	    }
    }

	protected virtual void startDrag(PackElement startDragE)
    {
    }
	
	
	protected virtual void stopDrag(PackElement startDragE)
    {
    }
}
