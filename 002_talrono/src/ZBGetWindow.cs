/*
 * Shows an item's icon, its name and its owned/needed count, and lists its sources in a one-column
 * pack. It opens either for a role's star-up fragments or for a piece of equipment. The chosen
 * source is remembered so that reset can reopen the window with fresh counts.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZBGetWindow : MonoBehaviour {
public Image img;
public Text name;
public Text number;
public Pack pack;
ZhuangbeiItemData zd;
commodityConfig cf;
RoleInfo ri;

void open(commodityConfig cf, int ownNumber, int lvUpNumber) {
	this.gameObject.SetActive(true);
	ResExtern.setIMG(img, "icon/" + cf.iconres);
	name.text = cf.name;
	number.text = "当前拥有:  " + ownNumber + "/" + lvUpNumber;
	StartCoroutine(packinit(cf));
}

public void open(commodityConfig cf, RoleInfo ri) {
	this.cf = cf;
	this.ri = ri;
	zd = null;
	open(cf, ri.suipianCount, ri.getJinJieSuipian());
}

public void open(ZhuangbeiItemData zd) {
	this.zd = zd;
	this.cf = null;
	this.ri = null;
	open(zd.cf, zd.number, zd.config.commodityNum);
}

public void reset() {
	if (zd != null) {
		open(zd);
	}
	else if (ri != null && cf != null) {
		open(cf, ri);
	}
}

System.Collections.IEnumerator packinit(commodityConfig cf) {
	int coutt;
	if (cf.chouka == 1) {
		// Items with chouka == 1 get an extra first row ("ck", index -1), so two stages plus
		// chouka give three rows.
		coutt = cf.source.Count + 1;
	}
	else {
		coutt = cf.source.Count;
	}
	if (!pack.hasInit || pack.rowCount != coutt) {
		yield return pack.initPackView(coutt, 1, 6, 1);
	}
	else {
		pack.clear();
	}
	if (cf.chouka == 1) {
		pack.addData(new GetEquipData("ck", "影音馆", -1));
	}
	foreach (int i in cf.source) {
		// Stage numbers are shown 1-based, so source index 0 becomes stage 1.
		pack.addData(new GetEquipData("tg", "冒险地" + (i + 1) + "关", i));
	}
}
public void close() {
	this.gameObject.SetActive(false);
}
}
