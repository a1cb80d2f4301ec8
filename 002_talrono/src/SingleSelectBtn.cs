/*
 * A button in a SingleSelectBtnGroup. Pressing it makes it the group's current selection and
 * deselects the previous one. Selecting or deselecting swaps its sprite or alpha and raises
 * onSelect or unSelect.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class SingleSelectBtn : MonoBehaviour, IPointerDownHandler 
{
    public SingleSelectBtnGroup group;
    public Sprite normalSprite;
    public Sprite selSprite;
    public Image viewimg;
    public bool isDefaultSel;
    public UnityEvent onSelect;
    public UnityEvent unSelect;


    void Start() {

            
    }

    #region IPointerDownHandler 成员

    public void OnPointerDown(PointerEventData eventData)
    {
        // The group must be assigned first. Pressing the selected button again deselects it and
        // then reselects it, so unSelect fires before onSelect.
        group.preSel=group.curSel;
        group.curSel=this;
        if (group.preSel != null) { group.preSel.cancelSel(); }
        setSel();
    }

    protected virtual void   setSel() {
        // Without a normal sprite, the image shows with alpha 1 when selected and is hidden with
        // alpha 0 when not.
        if (normalSprite == null) { viewimg.color = new Color(1, 1, 1, 1); }
        viewimg.sprite = selSprite;
        onSelect.Invoke();
    }    
    protected virtual void  cancelSel()
    {
        if (normalSprite == null) { viewimg.color = new Color(1, 1, 1, 0); } else
            viewimg.sprite = normalSprite;
        unSelect.Invoke();
    }
    public void EditorCancelSel()
    {
        cancelSel();
    }
    #endregion

}
