/*
 * Shows the six equipment slots needed for a role's next rank and lets the player rank the role
 * up. init loads the slot icons for rank pinjie + 1 and calls resetState, which greys each slot by
 * its state and enables the rank-up button only when all six are equipped. shengPinBtn sends the
 * request, then updates the role locally and redraws this panel and the role pages.
 */
using talrono.evderex;
using UnityEngine;
using UnityEngine.UI;

public class ShengPinInfo : MonoBehaviour {
public Material graymat;
public Button btn;
public GameObject fullobj;
public Sprite zbsp;
public Sprite notzbsp;
public Image[] stateimgs;
public Image[] zbimgs;
public Image hdSP;

RoleInfo ri;
RoleInfoPage infopage;

public void init(RoleInfo ri, RoleInfoPage infopage) {
	this.ri = ri;
	this.infopage = infopage;
	for (int i = 0; i < 6; i++) {
		// Slots are requested by a 1-based index, so view slot i shows equipment i + 1 of the next
		// rank.
		ZhuangbeiItemData zbd = DataManager.zhuangbeiData.getEquip(ri.config.sex, ri.pinjie + 1, i + 1);
		var img = zbimgs[i];
		ResExtern.setIMG(img, "icon/" + zbd.cf.iconres);
	}
	resetState();
}

void resetState() {
	bool isfull = true;
	bool showHD = false;
	for (int i = 0; i < 6; i++) {
		var zbimg = zbimgs[i];
		ZhuangbeiItemData zbd = DataManager.zhuangbeiData.getEquip(ri.config.sex, ri.pinjie + 1, i + 1);
		var stateimg = stateimgs[i];
		switch (ri.getZhuangBeiState(i)) {
		case ZBState.hasZB:
			zbimg.material = null;
			stateimg.enabled = false;
			zbimg.color = new Color(1, 1, 1, 1);
			break;
		case ZBState.canZB:
			isfull = false;
			zbimg.material = graymat;
			zbimg.color = new Color(137f / 255, 137f / 255, 137f / 255, 1);
			stateimg.sprite = zbsp;
			stateimg.enabled = true;
			showHD = true;
			break;
		case ZBState.MoneyLit:
			isfull = false;
			zbimg.material = graymat;
			zbimg.color = new Color(137f / 255, 137f / 255, 137f / 255, 1);
			stateimg.sprite = notzbsp;
			stateimg.enabled = true;
			break;
		case ZBState.SPlit:
			isfull = false;
			zbimg.material = graymat;
			zbimg.color = new Color(137f / 255, 137f / 255, 137f / 255, 1);
			stateimg.enabled = false;
			break;
		}
	}
	// The hint image shows when all slots are full or, failing that, when at least one slot is in
	// the canZB state.
	if (isfull) {
		btn.interactable = true;
		hdSP.enabled = true;
	}
	else {
		btn.interactable = false;
		if (showHD) {
			hdSP.enabled = true;
		}
		else {
			hdSP.enabled = false;
		}
	}
	// At rank 11 or above, the button and the hint are hidden whatever the slot states are.
	if (ri.pinjie >= 11) {
		fullobj.SetActive(false);
		btn.gameObject.SetActive(false);
		hdSP.enabled = false;
	}
	else {
		fullobj.SetActive(false);
		btn.gameObject.SetActive(true);
	}
}

public void show() {
	this.gameObject.SetActive(true);
	resetState();
}

public void hide() {
	this.gameObject.SetActive(false);
}

public void shengPinBtn() {
	CommonCMD cmd = new CommonCMD();
	cmd.cmd = ri.config.key;
	Net2.sendMSG(eCommand.reqShengPin, cmd);
	// Local state changes right after sending, without waiting for a reply: the rank goes up and
	// all six slot flags are cleared for the new rank.
	ri.pinjie++;
	for (int i = 0; i < 6; i++) {
		ri.zhuangbeiState[i] = false;
	}
	ri.reCalculateProperty();
	infopage.baseInfo.show(ri);
	infopage.baseInfo.setPinzhi();
	init(ri, infopage);
	Main.self.rc.ri.resetRoleNameView();
	// Because pinjie was already increased, pinjie - 1 passes the old rank into the new RoleInfo,
	// which is handed over together with the updated role.
	Main.self.rc.ri.jinjieWindow.show(new RoleInfo(ri.config.key, ri.lv, 0, ri.roleStar, 0, ri.pinjie - 1), ri, false);
}

}
