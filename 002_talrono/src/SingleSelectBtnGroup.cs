/*
 * Tracks the current and previous selection among SingleSelectBtn children. getAllChildBtn links
 * each child button to this group, resets its sprite and applies the default selection.
 * clickDefault simulates a press on the default buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class SingleSelectBtnGroup : MonoBehaviour {

    public SingleSelectBtn[] selectBtns;
    public SingleSelectBtn preSel;
    public SingleSelectBtn curSel;

    public void clickDefault() {

        // If several buttons are marked default, each is pressed in turn and only the last one
        // stays selected.
        foreach (var btn in selectBtns) {
            if (btn.isDefaultSel) { 
                btn.OnPointerDown(null);
            }
        }
    
    }

    /*
     * 初始化时 从归类下的子类获取
     * 可以不在在inspector中设置列表
     * */
    public void getAllChildBtn() {
        selectBtns = GetComponentsInChildren<SingleSelectBtn>();
        foreach (var btn in selectBtns)
        {
            btn.group = this;
            btn.viewimg = btn.GetComponent<Image>();
            btn.viewimg.sprite = btn.normalSprite;
            if (btn.isDefaultSel) { btn.OnPointerDown(null); } else btn.EditorCancelSel();
            
            
        }
    
    }




}
