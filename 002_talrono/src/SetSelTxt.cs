/*
 * Colors a Text white when selected and black when unselected, looking up the first child Text if
 * none was assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetSelTxt : MonoBehaviour {
    public Text txt;

    public void onSel() {
        if (txt == null) {
            txt=GetComponentInChildren<Text>();
        }
        txt.color = Color.white ;
    }
    public void onUnSel() {
        if (txt == null) {
            txt = GetComponentInChildren<Text>();
        }
        txt.color = Color.black ;
    }




}
