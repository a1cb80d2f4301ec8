/*
 * Shows a role before and after an upgrade. Two card frames are shown, and blood, ak, speed,
 * critical and zhandouli each get text for the old value, the new value and their difference.
 * isShengxing chooses between two overlay objects and head sprites, and hands the chosen overlay
 * to delayopen. When the window is disabled, OnDisable checks DataManager.yindaoStep and calls
 * into YDFuncs for the values 18 and 15.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class JinJieWindow : MonoBehaviour
{
	public struct RoleProperty
	{
		public int feelLevel;
		public int curExp;
		public int NextExp;
		public int blood, ak, speed, critical;
	}

	public Text preblood;
	public Text curblood, addblood;
	public Text preak, curak, addak;
	public Text prespeed, curspeed, addspeed;
	public Text precri, curcri, addcri;
	public Text prezhanli, curzhanli, addzhanli;
	public Text pinjie;

	public CardFrame precard;
	public CardFrame curcard;

	public DelayOpenObj delayopen;
	public GameObject shengxingobj, shengpinobj;
	public Image headIMG;
	public Sprite shengpinHeadSP, shengxingHeadSP;

	public void show(RoleInfo preri, RoleInfo ri, bool isShengxing)
	{
		gameObject.SetActive(true);
		precard.gameObject.SetActive(true);
		curcard.gameObject.SetActive(true);
		precard.init(preri);
		curcard.init(ri);
		preblood.text = preri.blood.ToString();
		preak.text = preri.ak.ToString();
		prespeed.text = preri.speed.ToString();
		// Critical is rounded to two decimals and given a percent sign, so 12.3456 shows as
		// "12.35%".
		precri.text = ((double)Math.Round(preri.critical, 2)).ToString() + "%";
		prezhanli.text = preri.zhandouli.ToString();
		
		curblood.text = ri.blood.ToString();
		curak.text = ri.ak.ToString();
		curspeed.text = ri.speed.ToString();
		curcri.text = ((double)Math.Round(ri.critical, 2)).ToString() + "%";
		curzhanli.text = ri.zhandouli.ToString();

		addblood.text = (ri.blood - preri.blood).ToString();
		addak.text = (ri.ak - preri.ak).ToString();
		addspeed.text = (ri.speed - preri.speed).ToString();
		// The gain is rounded after subtracting, so it can differ from the two shown values. For
		// 10.004 and 12.006 the screen shows 10.00 and 12.01, but the gain shows 2.00.
		addcri.text = ((double)Math.Round(ri.critical - preri.critical, 2)).ToString()  + "%";
		addzhanli.text = (ri.zhandouli - preri.zhandouli).ToString();

		pinjie.text = ri.pinjie.ToString();

		if (isShengxing)
		{
			headIMG.sprite = shengxingHeadSP;
			shengpinobj.gameObject.SetActive(false);
			shengxingobj.gameObject.SetActive(true);
			delayopen.obj = shengxingobj;
			// The newest star, at index roleStar - 1, is mapped to a screen point and then into
			// the overlay parent's local space, so the overlay sits over that star, which is
			// hidden. This needs roleStar of at least 1.
			Vector2 sp = RectTransformUtility.WorldToScreenPoint(Main.self.cam, curcard.star.starimgs[curcard.ri.roleStar - 1].transform.position);
			curcard.star.starimgs[curcard.ri.roleStar - 1].enabled = false;
			Vector2 localpos;
			// If the conversion fails, the overlay keeps its previous anchored position.
			if (RectTransformUtility.ScreenPointToLocalPointInRectangle((RectTransform)shengxingobj.transform.parent, sp, Main.self.cam, out localpos))
			{
				((RectTransform)shengxingobj.transform).anchoredPosition = localpos;
			}
		}
		else
		{
			headIMG.sprite = shengpinHeadSP;
			shengpinobj.gameObject.SetActive(true);
			shengxingobj.gameObject.SetActive(false);
			delayopen.obj = shengpinobj;

		}
	}
	void OnDisable()
	{
		if (DataManager.yindaoStep == 18)
		{
			YDFuncs.backtoRc16();
		}
		if (DataManager.yindaoStep == 15)
		{
			DataManager.saveYindaoStep(16);
			YDFuncs.shengpin16();
		}
	}
}
