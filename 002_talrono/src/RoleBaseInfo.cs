/*
 * Shows a role's base panel and animates experience gain. show fills quality, stats, stars, level,
 * zhandouli and the progress bar, and the four set methods choose which of these parts are
 * visible. addEXP records the old level and overflow, then applies the gain to ri. setExpPersent
 * then replays the bar from the old values to the new ones while input is blocked, opens the
 * level-up window if the level changed, and redraws the panel in level-up layout.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class RoleBaseInfo : MonoBehaviour
{

	public Text pinzhi;
	public RolePropertyWindow p;
	public CardStarView star;
	public Text lv;
	public Text zhanli;
	public ProcessBar lvProcess;
	public GameObject expFullEff;
	public GameObject expFullEff2;
	public RoleInfo ri;
	public void show(RoleInfo ri)
	{
		this.ri = ri;
		gameObject.SetActive(true);
		setinfo();
		pinzhi.text = " 品质      ：        " + ri.pinjie.ToString();
		p.init(ri);
		star.setStar((int)ri.roleStar, ConfigExtern.getMaxCharmT(ri.config));
		lv.text = "等级." + ri.lv.ToString();
		zhanli.text = ri.zhandouli.ToString();
		// Part of the current level filled: 30 overflow against a 120 requirement gives 0.25.
		float pro = (float)ri.lvOverflowExp / (float)ConfigExtern.getLVUpExp(ri.getcharmtype, ri.lv);
		lvProcess.setProcess(pro);
		lvProcess.txt.text = ri.lvOverflowExp.ToString() + "/" + ConfigExtern.getLVUpExp(ri.getcharmtype, ri.lv).ToString();
	}

	public void setinfo()
	{
		pinzhi.enabled = false;
		lv.gameObject.SetActive(true);
		lvProcess.gameObject.SetActive(true);
		star.gameObject.SetActive(true);
		((RectTransform)(star.transform)).anchoredPosition = new Vector2(-169f, 67f);
	}
	public void setlvup()
	{
		pinzhi.enabled = false;
		lv.gameObject.SetActive(true);
		lvProcess.gameObject.SetActive(true);
		star.gameObject.SetActive(false);

	}
	public void setStar()
	{
		pinzhi.enabled = false;
		lv.gameObject.SetActive(false);
		lvProcess.gameObject.SetActive(false);
		star.gameObject.SetActive(true);
		((RectTransform)(star.transform)).anchoredPosition = new Vector2(-313f, 44f);
	}
	public void setPinzhi()
	{
		pinzhi.enabled = true;
		lv.gameObject.SetActive(false);
		lvProcess.gameObject.SetActive(false);
		star.gameObject.SetActive(false);
	}


	public void addEXP(int exp)
	{
		int prelv = ri.lv;
		int preOverExp = ri.lvOverflowExp;
		ri.addFeelValue(exp);
		StartCoroutine(setExpPersent(prelv, preOverExp));
	}

	public IEnumerator setExpPersent(int prelv, int preOverExp)
	{
		// A snapshot of the role at the old level, taken before the loop, for the level-up window
		// comparison.
		RoleInfo preri = new RoleInfo(ri.config.key, prelv, 0,ri.roleStar,0, ri.pinjie);
		Main.self.rc.ri.stopInput.SetActive(true);
		lvProcess.start();
		while (true)
		{
			int prelvMaxExp = ConfigExtern.getLVUpExp(ri.getcharmtype, prelv);
			// Each frame adds 4 percent of the requirement, at least 1, so a 120 requirement fills
			// in 30 frames. Holding the left button jumps to the end of the level, or to the final
			// value on the target level.
			int addExp1 = (int)(prelvMaxExp * 0.04f);
			if (addExp1 == 0)
			{
				addExp1 = 1;
			}
			preOverExp += addExp1;
			if (Input.GetMouseButton(0))
			{
				preOverExp = prelvMaxExp;
				if (prelv >= ri.lv)
				{
					preOverExp = ri.lvOverflowExp;
				}
			}
			// On a level crossing the bar restarts at 0 and the level rises. Effects and sound
			// play, and stats are shown for a role rebuilt at the new level.
			if (preOverExp >= prelvMaxExp)
			{
				preOverExp = prelvMaxExp;
				preOverExp = 0;
				prelv++;

				expFullEff2.SetActive(true);
				expFullEff.SetActive(true);
				Music.PlayAudioOnce("ms/levelup");
				RoleInfo p = new RoleInfo(ri.config.key, prelv, 0, ri.roleStar, 0, ri.pinjie);
				this.p.init(p);
				zhanli.text = p.zhandouli.ToString();
				FuncTask.doOnceAfter(0.6f, () => { expFullEff2.SetActive(false); });
				FuncTask.doOnceAfter(0.3f, () => { expFullEff.SetActive(false); });
			}
			lv.text = "等级." + prelv.ToString();
			lvProcess.setProcess((float)preOverExp / (float)prelvMaxExp);
			lvProcess.txt.text = preOverExp.ToString() + "/" + prelvMaxExp.ToString();
			yield return new WaitForEndOfFrame();
			if (preOverExp == 0)
			{
				yield return new WaitForSeconds(0.4f);
			}
			// The loop ends at the target level and experience, or at level 100.
			if (prelv >= ri.lv && preOverExp >= ri.lvOverflowExp)
			{
				break;
			}
			if (prelv == 100)
			{
				break;
			}
		}
		Main.self.rc.ri.stopInput.SetActive(false);
		lvProcess.end();

		if (preri.lv != ri.lv)
		{
			yield return Main.self.rc.ri.shengjiWindow.show(preri, ri);
		}
		show(ri);
		setlvup();
		star.gameObject.SetActive(false);
	}
}
