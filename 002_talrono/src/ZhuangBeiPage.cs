/*
 * Shows one equipment slot of a role with its stats, level requirement and gongde cost, and lets
 * the player equip it. show fills the texts and sets the button by whether the slot is already
 * equipped and whether canHeCheng allows it. onZBBtn sends the request, then spends items and
 * gongde locally and refreshes the rank-up panel and base info. Guide step 16 walks the tutorial
 * through each slot in turn.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZhuangBeiPage : MonoBehaviour {

public Image headIcon;
public Text name;
public Text ownNumber;
public Text describe;
public Text needInfo;
public Text propertyTxt;
public Text typeValue;
public Button zbBtn;
public Text zbBtnTxt;
public Material gray;
ZhuangbeiItemData zbdata;
RoleInfo ri;
int posindex;
RoleInfoPage infopage;

public void show(ZhuangbeiItemData zbdata, RoleInfo ri, int posindex, RoleInfoPage infopage) {
	this.zbdata = zbdata;
	this.ri = ri;
	this.posindex = posindex;
	this.infopage = infopage;
	this.gameObject.SetActive(true);
	ResExtern.setIMG(headIcon, "icon/" + zbdata.cf.iconres);
	name.text = zbdata.config.name;
	ownNumber.text = "当前拥有：" + zbdata.number + "/" + zbdata.config.commodityNum;
	describe.text = zbdata.config.describe;
	if (ri.lv >= zbdata.config.lvLimit) {
		needInfo.text = "需求人物等级：" + zbdata.config.lvLimit;
		needInfo.color = new Color(50f / 255, 50f / 255, 50f / 255);
	}
	else {
		needInfo.text = "需求人物等级：" + zbdata.config.lvLimit;
		needInfo.color = new Color(242f / 255, 0, 0, 1);
	}
	propertyTxt.text = "颜值（血）+" + zbdata.config.hp + "\n" +
	                   "气质（攻）+" + zbdata.config.ak + "\n" +
	                   "魅力（速）+" + zbdata.config.speed + "\n" +
	                   "运气（暴）+" + zbdata.config.luck + "%";
	if (DataManager.playerinfo.gongde.value >= zbdata.config.expend) {
		typeValue.color = new Color(50f / 255, 50f / 255, 50f / 255);
	}
	else {
		typeValue.color = new Color(1, 0, 0, 1);
	}
	typeValue.text = zbdata.config.expend.ToString();
	// posindex is 1-based, so slot 1 reads zhuangbeiState[0].
	if (ri.zhuangbeiState[posindex - 1]) {
		zbBtn.interactable = false;
		headIcon.material = null;
		zbBtnTxt.text = "已装备";
	}
	else {
		zbBtnTxt.text = "装备";
		headIcon.material = gray;
		// Only canHeCheng can enable the button; every other unequipped case leaves it disabled.
		if (zbdata.canHeCheng(ri)) {
			zbBtn.interactable = true;
		}
		else if (zbdata.number < zbdata.config.commodityNum) {
			zbBtn.interactable = false;
		}
		else {
			zbBtn.interactable = false;
		}
	}
	if (DataManager.yindaoStep == 16) {
		YDFuncs.clickZB11();
	}
}

public void hide() {
	this.gameObject.SetActive(false);
}

public void onZBBtn() {
	talrono.evderex.ReqEquipHecheng reheq = new talrono.evderex.ReqEquipHecheng();
	reheq.equipkey = zbdata.config.key;
	reheq.rolekey = ri.config.key;
	Net2.sendMSG(talrono.evderex.eCommand.reqEquipHecheng, reheq);
	// Local state changes right after sending: the slot is marked equipped and commodityNum items
	// plus the expend cost are deducted. For example, 5 owned with commodityNum 3 leaves 2.
	ri.zhuangbeiState[posindex - 1] = true;
	zbdata.number -= zbdata.config.commodityNum;
	DataManager.playerinfo.gongde.add(-zbdata.config.expend);
	zbBtn.interactable = false;
	infopage.shengpin.init(ri, infopage);
	// show is called again so the page holds the new counts, though hide closes it a few steps
	// later.
	show(zbdata, ri, posindex, infopage);
	ri.reCalculateProperty();
	infopage.baseInfo.show(infopage.baseInfo.ri);
	infopage.baseInfo.setPinzhi();
	hide();
	if (DataManager.yindaoStep == 16) {
		// During guide step 16 each slot directs the tutorial to the next slot, and slot 6 calls
		// clickSPBtn instead.
		switch (posindex) {
		case 1:
			YDFuncs.clickZB2();
			break;
		case 2:
			YDFuncs.clickZB3();
			break;
		case 3:
			YDFuncs.clickZB4();
			break;
		case 4:
			YDFuncs.clickZB5();
			break;
		case 5:
			YDFuncs.clickZB6();
			break;
		case 6:
			YDFuncs.clickSPBtn();
			break;
		}
	}
}
}
