/*
 * Lets the player choose one other role as the xiezhanRole of the shown role. show accepts only
 * level-100 roles that are not already in xiezhan. It then slides the panel in and builds a
 * three-column pack of every owned role that passes hasHecheng, except the main role. The MSG
 * methods send requests, while addxiezhan and removexiezhan update the role links and pack tiles
 * locally. isAnim blocks opening or closing while the panel slides.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using talrono.evderex;
using UnityEngine;
using UnityEngine.UI;

public class XieZhanWindow : MonoBehaviour, PackRef {
public CardFrame xzcard;
public Text xzdes;
public RoleInfo mainri;
public RectTransform bg;
public Pack xiezhanpack;
bool isAnim;
public IEnumerator show(RoleInteract ri) {
	if (ri.showrole.lv != 100) {
		yield break;
	}
	if (ri.showrole.isInXieZhan) {
		PopWindow.showOKWindow("这个角色已经协战了其他角色");
		yield break;
	}
	if (isAnim) {
		yield break;
	}
	gameObject.SetActive(true);
	mainri = ri.showrole;
	StartCoroutine(openProc());
	xiezhanpack.contextRef = xiezhanpack.contextRef.GetComponent<XieZhanWindow>();
	List<XieZhanData> pdata = getxzd();
	if (!xiezhanpack.hasInit) {
		// The pack is rebuilt only on first use or when the candidate count changed, with the row
		// count taken from Pack.getDataNeedRow for 3 columns. Otherwise it is only cleared and
		// refilled.
		yield return xiezhanpack.initPackView(Pack.getDataNeedRow(3, pdata.Count), 3, 3, 3);
	}
	else {
		if (xiezhanpack.dataCount != pdata.Count) {
			yield return xiezhanpack.initPackView(Pack.getDataNeedRow(3, pdata.Count), 3, 3, 3);
		}
	}
	xiezhanpack.clear();
	setData(getxzd());
	xzcard.init(ri.showrole);
	resetPropertyView();
}

public void addXieZhanMSG(RoleInfo addri) {
	TwoInt cmd = new TwoInt();
	cmd.v1 = mainri.config.key;
	cmd.v2 = addri.config.key;
	Net2.sendMSG(eCommand.reqAddXieZhan, cmd);
}

public void removeXiezhanMSG() {
	TwoInt cmd = new TwoInt();
	cmd.v1 = mainri.config.key;
	// The same request with -1 as the second key stands for removal.
	cmd.v2 = -1;
	Net2.sendMSG(eCommand.reqAddXieZhan, cmd);
}

public void addxiezhan(RoleInfo ri) {
	mainri.xiezhanRole = ri;
	ri.isInXieZhan = true;
	PackElement_xiezhan pe;
	var peset = xiezhanpack.elements;
	int wi = peset.GetLength(0);
	int hi = peset.GetLength(1);
	for (int i = 0; i < wi; i++) {
		for (int j = 0; j < hi; j++) {
			pe = (PackElement_xiezhan)peset[i, j];
			// Tiles are matched by RoleInfo reference, and empty tiles with null data are skipped.
			if (pe.data != null && pe.getData<XieZhanData>().ri == ri) {
				pe.addXieZhanView();
			}
		}
	}
}

public void removexiezhan() {
	// Expects a current xiezhanRole. The link is cleared only after that role's tiles are updated,
	// because the search compares against it.
	mainri.xiezhanRole.isInXieZhan = false;
	PackElement_xiezhan pe;
	var peset = xiezhanpack.elements;
	int wi = peset.GetLength(0);
	int hi = peset.GetLength(1);
	for (int i = 0; i < wi; i++) {
		for (int j = 0; j < hi; j++) {
			pe = (PackElement_xiezhan)peset[i, j];
			if (pe.data != null && pe.getData<XieZhanData>().ri == mainri.xiezhanRole) {
				pe.removeXieZhanView();
			}
		}
	}
	mainri.xiezhanRole = null;
}

public void resetPropertyView() {
	int hp = 0;
	int ak = 0;
	if (mainri.xiezhanRole != null) {
		// The bonus shown is the chosen role's full blood and ak, or 0 when no role is set.
		hp = mainri.xiezhanRole.blood;
		ak = mainri.xiezhanRole.ak;
	}
	xzdes.text = "<color=#4A3700FF><size=36>属性</size></color>\n"
	+ "<color=#4A3700FF>颜值（血）：" + (mainri.blood) + "</color><color=#14AC00FF> + " + hp + "</color>\n"
	+ "<color=#4A3700FF>气质（攻）：" + (mainri.ak) + "</color><color=#14AC00FF> + " + ak + "</color>";
}

List<XieZhanData> getxzd() {
	List<XieZhanData> xzds = new List<XieZhanData>();
	foreach (RoleInfo ri in DataManager.myroles.Values) {
		if (ri.hasHecheng() && ri != mainri) {
			XieZhanData xzd = new XieZhanData();
			xzd.ri = ri;
			xzds.Add(xzd);
		}
	}
	return xzds;
}

void setData(IList<XieZhanData> dl) {
	foreach (XieZhanData xzd in dl) {
		xiezhanpack.addData(xzd);
	}
}

public void hide() {
	// Hiding refreshes the base-info view of the shown role so it reflects changes made here.
	Main.self.rc.ri.ripage.baseInfo.p.init(Main.self.rc.ri.showrole);
	gameObject.SetActive(false);
}

public void btnClose() {
	if (isAnim) {
		return;
	}
	StartCoroutine(closeProc());
}

IEnumerator closeProc() {
	isAnim = true;
	// Slides the background to -1117 over 0.3 before hiding; openProc slides it back to 0.
	yield return RectFuncs.MoveY(bg, -1117f, 0.3f);
	hide();
	isAnim = false;
}

IEnumerator openProc() {
	isAnim = true;
	yield return RectFuncs.MoveY(bg, 0f, 0.3f);
	isAnim = false;
}

public void btnRemoveXieZhan() {
	removeXiezhanMSG();
	// The local change follows the request without waiting for a reply.
	removexiezhan();
}

[ContextMenu("test")]
void test() {
	xzdes.text = "<color=#D65B35FF><size=36>属性</size></color>\n<color=#4A3700FF>颜值（血）：2132</color><color=#14AC00FF> + 0</color>\n<color=#4A3700FF>气质（攻）：232</color><color=#14AC00FF> + 2</color>";
}
}
