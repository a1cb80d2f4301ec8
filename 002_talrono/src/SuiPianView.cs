/*
 * Shows a role's head image and compares owned fragments and gongde with what
 * hechengNeedSuiPianNumber and hechengNeedGongdeNumber require. A pair is coloured red when the
 * owned value is lower.
 */
using UnityEngine;
using UnityEngine.UI;
public class SuiPianView : MonoBehaviour {
public Text txt;
public Text gongde;
public Image headIMG;
public void show(RoleInfo ri) {
	this.gameObject.SetActive(true);
	ri.setHeadIMG(headIMG);
	// Equal amounts count as enough, so 10/10 stays uncoloured.
	if (ri.suipianCount < ri.hechengNeedSuiPianNumber()) {
		txt.text = "<color=#ff0000ff>" + ri.suipianCount + "/" + ri.hechengNeedSuiPianNumber() + "</color>";
	}
	else {
		txt.text = ri.suipianCount + "/" + ri.hechengNeedSuiPianNumber();
	}
	if (DataManager.playerinfo.gongde.value < ri.hechengNeedGongdeNumber()) {
		gongde.text = "<color=#ff0000ff>" + DataManager.playerinfo.gongde.value + "/" + ri.hechengNeedGongdeNumber() + "</color>";
	}
	else {
		gongde.text = DataManager.playerinfo.gongde.value + "/" + ri.hechengNeedGongdeNumber();
	}
}
public void hide() {
	this.gameObject.SetActive(false);
}
}
