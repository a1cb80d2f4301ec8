/*
 * Shows a drag ghost for pack slots. startDrag clones the slot, strips the PackElement from the
 * clone and makes it follow the mouse. stopDrag destroys it, and Update also destroys it whenever
 * the left button is up.
 */
using UnityEngine;

public class TestPacIterDrag : PackItemDragManager
{
    private GameObject obj;
    private RectTransform objrect;
    private UIObjFollowMouse1 follow;
    protected override void startDrag(PackElement startDragE)
    {
        base.startDrag(startDragE);
        
        // The dragged slot must be a TestPackElement, or the as-cast yields null and the clone
        // throws.
        TestPackElement testpacke = startDragE as TestPackElement;
        obj  = GameObject.Instantiate(testpacke.gameObject);
        objrect = obj.GetComponent<RectTransform>();
        Destroy(objrect.gameObject.GetComponent<PackElement>());
        follow = new UIObjFollowMouse1(objrect , Vector2.zero , Camera.main , UIObjFollowMouse1.getRootTransform(startDragE.transform));
    }

    protected override void stopDrag(PackElement startDragE)
    {
        base.stopDrag(startDragE);
        Destroy(obj);
    }

    protected override void Update()
    {
        base.Update();
        // follow is never cleared, so after a drag it keeps updating a destroyed object's
        // position.
        if ( follow != null  )
            follow.updatePos();

        if ( objrect != null )
            if ( !Input.GetMouseButton(0))
                Destroy(objrect.gameObject);

    }
}
