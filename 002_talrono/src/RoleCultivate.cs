/*
 * Runs the card library screen. show activates it and sets up the resource bar and back callback.
 * showProc then grows the Pack if needed, counts roles where hasHecheng is true, fills the pack
 * through reorderPack, and checks yindaoStep 7 and isQiangZhiYindao to call YDFuncs and lock
 * scrolling. reOrderPackData turns DataManager.myroles into a SortedList whose ascending integer
 * keys set the display order. reorderBtn picks the order from the pressed button's name.
 * hasNewCardAction reports whether any role has one of several pending actions.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using UnityEngine.Events;

public class RoleCultivate : MonoBehaviour
{
	public RoleInteract ri;
	public Pack p;

	public HeChengWindow hechengWindow;

	public Text ownCardTxt;
	public Image waitIMG;

	bool hasInit;

	public int orderType;
	public SortedList<int, RoleInfo> sortRoles;

	bool hasScreenScale = false;
	void Start()
	{
		if (!hasScreenScale)
		{
			hasScreenScale = true;
			UICanvas.setScreenScale(GetComponent<Canvas>());
		}
	}
	public void show()
	{


		gameObject.SetActive(true);
		closeWaitView();

		Main.self.bar.show((RectTransform)transform, ResValueType.jingli, ResValueType.gongde, ResValueType.zuanshi);
		Main.self.bar.setBack(backBtn);

		StartCoroutine(showProc());
	}
	IEnumerator showProc()
	{
		// Three cards per row plus two spare rows, so 7 roles need 7/3 + 2 = 4 rows. The view is
		// rebuilt only on the first show or when more rows are needed.
		int needRowCount = DataManager.myroles.Count / 3 + 2;
		if (!hasInit || needRowCount > p.rowCount)
		{
			hasInit = true;
			yield return p.initPackView(needRowCount, 3, 5, 3);
		}

		int cardCount = 0;

		foreach (var item in DataManager.myroles.Values)
		{
			if (item.hasHecheng())
			{
				cardCount++;
			}
		}

		ownCardTxt.text = "拥有卡牌:" + cardCount.ToString();

		reorderPack(orderType);
		TalkingDataGA.OnEvent("卡牌库");

		if (DataManager.yindaoStep == 7)
		{
			// Checks the first pack cell, which holds the role that sorted first.
			if (!p.elements[0, 0].getData<RoleInfo>().hasHecheng())
			{
				YDFuncs.ydKaPaiHecheng();
			}
			else
			{
				YDFuncs.heChengOK();
			}
		}
		if (DataManager.isQiangZhiYindao())
		{
			p.scroll.enabled = false;
			p.scroll.verticalNormalizedPosition = 1f;
		}
		else
		{
			p.scroll.enabled = true;
		}
	}

	void hide()
	{
		gameObject.SetActive(false);
	}
	public void backBtn()
	{
		Main.self.popui.hideYinaoHand();
		p.clear(true);
		hide();
		Main.self.show();
	}

	public void reorderPack(int t)
	{
		orderType = t;
		sortRoles = reOrderPackData((ordertype)t);

		p.clear(false);
		foreach (var item in sortRoles.Values)
		{
			p.addData(item);
		}
	}
	public void reorderBtn()
	{
		string objName = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name;
		// The first digit found in the name wins, checked from 0 to 4, so a name with both "1" and
		// "3" picks lv. A name with no digit from 0 to 4 picks suipian.
		if (objName.Contains("0"))//战力
		{
			sortRoles = reOrderPackData(ordertype.zhanli);
		}
		else if (objName.Contains("1"))
		{
			sortRoles = reOrderPackData(ordertype.lv);
		}
		else if (objName.Contains("2"))//星级
		{
			sortRoles = reOrderPackData(ordertype.star);
		}
		else if (objName.Contains("3"))//品位
		{
			sortRoles = reOrderPackData(ordertype.pinji);
		}
		else if (objName.Contains("4"))//时间
		{
			sortRoles = reOrderPackData(ordertype.time);
		}
		else//碎片
		{
			sortRoles = reOrderPackData(ordertype.suipian);
		}
		p.clear(false);
		foreach (var item in sortRoles.Values)
		{
			p.addData(item);
		}
	}
	public void OpenRoleInteract(RoleInfo r)
	{
		ri.show(r);
		gameObject.SetActive(false);
	}
	public void OpenRoleInteractWithDeteExp(RoleInfo r)
	{
		ri.showWishDateExp(r);
		gameObject.SetActive(false);
	}

	public void openWaitView()
	{
		if (!waitIMG.gameObject.activeSelf)
		{
			waitIMG.gameObject.SetActive(true);
		}
	}
	public void closeWaitView()
	{
		if (waitIMG.gameObject.activeSelf)
		{
			waitIMG.gameObject.SetActive(false);
		}
	}

	public bool hasNewCardAction()
	{
		foreach (var item in DataManager.myroles.Values)
		{
			if (item.canHecheng())
			{
				return true;
			}
			if (item.canJinjie())
			{
				return true;
			}
			if (item.isYueHuiEnd())
			{
				return true;
			}
			// A role also counts as pending when all six slots report none and pinjie is below 11.
			bool scanzhangbei = true;
			for (int i = 0; i < 6; i++)
			{
				if (item.getZhuangBeiState(i) == ZBState.canZB)
				{
					return true;
				}
				if (item.getZhuangBeiState(i) != ZBState.none)
				{
					scanzhangbei = false;
				}

			}
			if (item.pinjie >= 11)
			{
				scanzhangbei = false;
			}
			if (scanzhangbei)
			{
				return true;
			}
		}
		return false;
	}

	public static SortedList<int, RoleInfo> reOrderPackData(ordertype t)
	{
		SortedList<int, RoleInfo> datas = new SortedList<int, RoleInfo>();

		int k = 0;
		foreach (var item in DataManager.myroles.Values)
		{
			int sortingli = 0;
			switch (t)
			{
				// Key is k minus zhandouli, minus 100000 when a yuehui exists but isYueHui is
				// false, minus 200000 if canHecheng, and plus 500000 without hasHecheng. A
				// canHecheng role with 300 at k 0 gets -200300 and comes before a role with 900 at
				// k 2, which gets -898.
				case ordertype.zhanli:
					sortingli = k - item.zhandouli;
					if (item.hasYuehui())
					{
						if (!item.isYueHui())
						{
							sortingli -= 100000;
						}
					}
					if (item.canHecheng())
					{
						sortingli -= 200000;
					}
					else if (!item.hasHecheng())
					{
						sortingli += 500000;
					}
					break;
				case ordertype.type:
					if (item.hasHecheng())
					{
						sortingli = -k - (int)item.getcharmtype * 100000 + (int)item.roleStar * 10000 + item.lv * 10;
					}
					break;
				case ordertype.lv:
					if (item.hasHecheng())
					{
						// Level weighs 50, max charm type 5 and stars 2. Level 10, charm 3, stars
						// 2 and k 4 give -500 - 15 - 4 - 4 = -523.
						sortingli = -item.lv * 50 - (int)ConfigExtern.getMaxCharmT(item.config) * 5 - (int)item.roleStar * 2 - k;
					}
					break;
				case ordertype.star:
					if (item.hasHecheng())
					{
					}
					else
					{
						continue;
					}
					Debug.Log(sortingli);
					// Scaling by count + 1 keeps the tie decrements inside one star band. With 5
					// roles, 3 stars starts at -18 and can fall at most to -22, above the 4-star
					// band at -24.
					sortingli = -(int)item.roleStar * (DataManager.myroles.Count + 1);
					break;
				case ordertype.pinji:
					if (item.hasHecheng())
					{
					}
					else
					{
						continue;
					}
					sortingli = -item.pinjie * (DataManager.myroles.Count + 1);
					break;
				case ordertype.suipian:
					if (item.hasHecheng())
					{
						continue;
					}
					// Only roles without hasHecheng are kept here, in ascending getMaxCharmT
					// order.
					sortingli = (int)ConfigExtern.getMaxCharmT(item.config);
					break;
				case ordertype.time:
					sortingli = -k;
					break;
			}
			// type, lv and time drop roles without hasHecheng after the key is computed, while
			// zhanli keeps every role.
			if (t == ordertype.type || t == ordertype.lv || t == ordertype.time)
			{
				if (item.hasHecheng())
				{
				}
				else
				{
					continue;
				}
			}
			// An equal key is pushed one lower until it is free, so an earlier role wins the tie
			// and later ones follow it.
			while (datas.ContainsKey(sortingli))
			{
				sortingli--;
			}
			datas.Add(sortingli, item);
			// k counts only the roles that were added, because skipped roles continue before this
			// point.
			k++;
		}
		return datas;

	}





}
