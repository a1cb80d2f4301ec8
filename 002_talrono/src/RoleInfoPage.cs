/*
 * Hosts a role's detail tabs. init stores the role, prepares the sub-panels and clicks the default
 * tab. Each show method switches RoleBaseInfo layout before opening its panel. openZhuangBei acts
 * on a slot's state, with a separate path at yindaoStep 16.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class RoleInfoPage : MonoBehaviour
{
	RoleInfo ri;
	public RoleBaseInfo baseInfo;
	public XinxiWindow xinxi;
	public ShengJiInfo shengji;
	public ShengXingWindow shengxing;
	public ShengPinInfo shengpin;
	public ZhuangBeiPage zbpage;
	public ZBGetWindow zbgetwindow;

	public void init(RoleInfo ri)
	{
		this.ri = ri;
		baseInfo.show(ri);
		shengxing.init(ri);
		shengpin.init(ri, this);
		shengji.init();
		GetComponentInChildren<SingleSelectBtnGroup>().clickDefault();
	}

	public void showbaseInfo()
	{
		baseInfo.setinfo();
		xinxi.show(ri);
	}
	public void showShengji()
	{
		baseInfo.setlvup();
		shengji.show();
	}
	public void showShengXing()
	{
		baseInfo.setStar();
		shengxing.show();
	}
	public void showShengPin()
	{
		baseInfo.setPinzhi();
		shengpin.show();
	}

	public void hidebaseInfo()
	{
		xinxi.hide();
	}
	public void hideShengji()
	{
		Main.self.popui.hideYinaoHand();
		shengji.hide();
	}
	public void hideShengXing()
	{
		shengxing.hide();
	}
	public void hideShengPin()
	{
		shengpin.hide();
	}

	public void openZhuangBei(int index)
	{
		// index is 1-based: the equip lookup uses it as given, together with pinjie + 1, while
		// getZhuangBeiState takes index - 1.
		ZhuangbeiItemData zb = DataManager.zhuangbeiData.getEquip(ri.config.sex, ri.pinjie + 1, index);
		ZBState zbstate = ri.getZhuangBeiState(index - 1);
		// At step 16 only a canZB slot opens. Otherwise Main.self.ydct.key picks a YDFuncs call,
		// and the method returns either way.
		if (DataManager.yindaoStep == 16)
		{
			if (zbstate == ZBState.canZB)
			{
				zbpage.show(zb, ri, index, this);
				return;
			}
			switch (Main.self.ydct.key)
			{
				case "t162":
					YDFuncs.clickZB2();
					break;
				case "t163":
					YDFuncs.clickZB3();
					break;
				case "t164":
					YDFuncs.clickZB4();
					break;
				case "t165":
					YDFuncs.clickZB5();
					break;
				case "t166":
					YDFuncs.clickZB6();
					break;
				case "t167":
					YDFuncs.clickSPBtn();
					break;
			}
			return;
		}
		// Any state not listed does nothing.
		switch (zbstate)
		{
			case ZBState.hasZB:
			case ZBState.canZB:
			case ZBState.MoneyLit:
				zbpage.show(zb, ri, index, this);
				break;
			case ZBState.SPlit:
				zbgetwindow.open(zb);
				break;
		}
	}
}
