/*
 * Shows a role's star-up costs in gongde and fragments against what is owned, painting the owned
 * amount red when it is short. init fills the texts and the button state, show only refreshes the
 * hint image, and addSuiPian opens the window that lists where fragments come from.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShengXingWindow : MonoBehaviour {
public GameObject jinjieBtn;
public GameObject jinjiefuObj;
public Text suipianvalue;
public Text gongdevalue;
public ZBGetWindow zbgetWindow;
public Image hdSX;

RoleInfo ri;
public void init(RoleInfo ri) {
	hdSX.enabled = false;
	this.ri = ri;
	if (ri.getJinJieGongde() > DataManager.playerinfo.gongde.value) {
		gongdevalue.text = "<color=#ff0000>" + DataManager.playerinfo.gongde.value + "</color>/" + ri.getJinJieGongde();
	}
	else {
		gongdevalue.text = DataManager.playerinfo.gongde.value + "/" + ri.getJinJieGongde();
	}
	if (ri.getJinJieSuipian() > ri.suipianCount) {
		suipianvalue.text = "<color=#ff0000>" + ri.suipianCount + "</color>/" + ri.getJinJieSuipian();
	}
	else {
		suipianvalue.text = ri.suipianCount + "/" + ri.getJinJieSuipian();
	}
	// At five stars, or when the role's maximum charm type is N, only the owned amounts are shown
	// and jinjiefuObj replaces the star-up button.
	if (ri.roleStar >= 5 || ConfigExtern.getMaxCharmT(ri.config) == CharmType.N) {
		gongdevalue.text = DataManager.playerinfo.gongde.value.ToString();
		suipianvalue.text = ri.suipianCount.ToString();
		jinjieBtn.gameObject.SetActive(false);
		jinjiefuObj.SetActive(true);
	}
	else {
		if (ri.canJinjie()) {
			hdSX.enabled = true;
			jinjieBtn.gameObject.SetActive(true);
			jinjieBtn.GetComponent<Button>().interactable = true;
		}
		else {
			// The button's active state is left as it was; it is only made non-interactable.
			jinjieBtn.GetComponent<Button>().interactable = false;
		}
		jinjiefuObj.SetActive(false);
	}
}

public void show() {
	this.gameObject.SetActive(true);
	if (ri.canJinjie()) {
		hdSX.enabled = true;
	}
	else {
		hdSX.enabled = false;
	}
}
public void hide() {
	this.gameObject.SetActive(false);
}

public void addSuiPian() {
	commodityConfig cf = commodityConfigLoader.GetConfig(ri.config.key);
	zbgetWindow.open(cf, ri);
}

}
