/*
 * Shows the result screen after a PK fight or a tollgate run. For a tollgate, show() registers for
 * the server result and sends the grade through MSGScore. OnTollgateResultMSG then saves the
 * unlock, records a first clear and starts showProc, which plays the grade display, reveals the
 * awards and opens the order view. The PK overload shows the fight awards at once. Building each
 * AwardInfo adds the reward to the player's pack, and closeBtn advances yindaoStep on set wins
 * before handing back to the fight or tollgate screen chosen by entertype.
 */
using System;
using System.Collections;
using System.Linq;
using talrono.evderex;
using UnityEngine;
using UnityEngine.UI;



/// <summary>
/// Pairs a reward's config, amount and kind.
/// </summary>
public struct AwardInfo
{
	public commodityConfig info;
	public int number;
	public AwardType type;

	/// <summary>
	/// Adds the reward to Main.self.pack through addCommodity, so each construction grants it once.
	/// Keys -1, -2 and -3 become gongde, zuanshi and renqijuan, and every other key is a commodity.
	/// </summary>
	public AwardInfo(int key, int number)
	{
		this.info = null;
		this.number = number;
		
		MyPackData mpd = Main.self.pack.addCommodity(key, number);
		this.info = mpd.config;

		switch (key) {
		case -1:
			type = AwardType.gongde;
			break;
		case -2:
			type = AwardType.zuanshi;
			break;
		case -3:
			type = AwardType.renqijuan;
			break;
		default:
			type = AwardType.commodity;
			break;
		}
	}
}

public class Score : MonoBehaviour , IPresetInspectorBtn{


	public GameObject wanmei;
	public Image bgimg;
	public WanMeiScoreAnim wanmeiAnim;
	public Image wanmeiimg;
	public Sprite wanmeisp;
	public Sprite verygoodsp;
	public Sprite goodsp;
	public Sprite normalsp;
	public Sprite winsp;
	public GameObject okbtn;

	public GameObject[] awardObjs;
	public CommodityView[] awardsViews;
	public Text gongde, zuanshi, renqijuan;
	
	public TollgateOrder order;

	public Text tips;

	public Text duanweitxt;
	public GameObject duanweiobj;
	public Image duanweiIMG;

	public GameObject failobj;
	public FailView failview;

	public GameObject winobj;

	/// <summary>
	/// Set by show(). entertype picks the branch taken in hide, closeBtn and restart, while
	/// crossTollgateKey and unlocktype are read when the server result arrives.
	/// </summary>
	UnLockType unlocktype;
	EnterScoreType entertype;
	int crossTollgateKey = -1;

	bool isSaoDang = false;

	/// <summary>
	/// Stays -1 until a tollgate show stores the score. showProc opens the order view only when it
	/// is not -1.
	/// </summary>
	int gameScore=-1;

	TollgateType tollgateType;

	bool hasScreenScale=false;

	/// <summary>
	/// Turns true only after the server result for crossTollgateKey is handled, and resetState
	/// clears it.
	/// </summary>
	bool crossState=false;

	void Start()
	{
		if (hasScreenScale == false) {
				hasScreenScale = true;
				UICanvas.setScreenScale (GetComponent<Canvas> ());
		}
	}

	/// <summary>
	/// Refuses to run while the screen is already active, so a second show while open keeps the
	/// earlier panels. Otherwise it hides every result panel and the first eight award slots, then
	/// activates the screen. awardObjs needs at least eight entries.
	/// </summary>
	void resetState()
	{
		if(this.gameObject.activeSelf)
		{
			Debug.LogError("score has opend");
			return;
		}

		crossState = false;
		failobj.SetActive(false);
		failview.failLost.SetActive(false);
		failview.failIcon.SetActive(true);

		winobj.SetActive(false);

		this.gameObject.SetActive(true);

		order.hide();

		okbtn.SetActive(false);

		for (int i = 0; i < 8; i++)
		{
			awardObjs[i].SetActive(false);
		}

		wanmei.SetActive(false);

		duanweiobj.SetActive(false);
	}
	
	/// <summary>
	/// PK result. The awards are converted, and so granted, before display. A positive point change
	/// shows a plus sign: 15 becomes "+15" and -8 stays "-8". The fight-level image loads
	/// asynchronously and shows its panel from the callback.
	/// </summary>
	public void show(bool isWin, awardInfo[] awardNet, int addScore)
	{
		Debug.Log("showscore1");
		
		Main.self.bar.hide();
		resetState();

		entertype = EnterScoreType.pk;
		
		AwardInfo[] awardarra = Array.ConvertAll(awardNet, (neta) =>
		                                         {
			AwardInfo newa = new AwardInfo(neta.key, neta.number);
			                                         	
			return newa;
		                                         });
		
		if (isWin == true)
		{
			tips.transform.GetComponent<RectTransform>().anchoredPosition=new Vector2(0, -164);
		}

		else
		{
			tips.transform.GetComponent<RectTransform>().anchoredPosition=new Vector2(0, -633);
		}


		tips.text = "小提示：挑战成功有一定几率获得对手的碎片哦~";

		bgimg.color = new Color(1, 1, 1, 1);
		bgimg.sprite = Main.self.fight.bg.sprite;

		if(addScore > 0)
			duanweitxt.text = "+"+addScore;
		else
			duanweitxt.text = ""+addScore;

		ResExtern.setIMG(duanweiIMG,"dw/"+DataManager.fightLevel,()=>
		                 {
			duanweiobj.SetActive(true);
		});

		failview.lostJifen.text = ""+addScore;
		
		StartCoroutine(ShowFightAwardView(isWin, awardarra));
	}
	
	/// <summary>
	/// Tollgate result. The handler is registered before the request is sent, so the reply is
	/// caught. A graded run waits for OnTollgateResultMSG to show its awards, while a locked grade
	/// sends nothing and runs showFaild. The grade passed in is returned unchanged.
	/// </summary>
	public UnLockType show(int tollgatkey, UnLockType t, int gameScore, TollgateType ttype, bool isSaodang1 = false)
	{
		bgimg.color = new Color(1, 1, 1, 0);

		Main.self.bar.hide();
		resetState();

		isSaoDang = isSaodang1;

		if (t != UnLockType.locked)
		{
			tips.transform.GetComponent<RectTransform>().anchoredPosition=new Vector2(0, -164);
		}
		else
		{
			tips.transform.GetComponent<RectTransform>().anchoredPosition=new Vector2(0, -603);
		}

		// Random.Range with int bounds excludes the upper bound, so any index of tollgateTips can
		// be picked.
		tips.text = DataManager.gameconfig.tollgateTips[UnityEngine.Random.Range(0, DataManager.gameconfig.tollgateTips.Length)];

		entertype = EnterScoreType.tollgate;

		this.gameScore = gameScore;
		tollgateType = ttype;
		unlocktype = t;

		crossTollgateKey = tollgatkey;
		
		Net2.registRecvFunc(eCommand.resTollgateResult, OnTollgateResultMSG);
		
		if (t != UnLockType.locked)
			MSGScore.reqTollgateResult(tollgatkey, t, gameScore, isSaodang1, tollgateType);

		if (t == UnLockType.locked)
		{
			StartCoroutine(showFaild());
		}

		if(t != UnLockType.locked)
		{
			TollgatePageInfo tpconfig = ConfigExtern.getPageConfigs(tollgatkey);

			// On a first clear, the tollgate type string picks the key passed to
			// RenwuWindow.doChengjiuRenwu (26, 31, 33 or 32). Any other string does nothing.
			if(tpconfig.isFirst)
			{
				Debug.Log("first cross:"+crossTollgateKey+","+tpconfig.tollgateType);
				switch(tpconfig.tollgateType)
				{
				case "购物":
					RenwuWindow.doChengjiuRenwu(26);
					break;
				case "赛车":
					RenwuWindow.doChengjiuRenwu(31);
					break;
				case "对战":
					RenwuWindow.doChengjiuRenwu(33);
					break;
				case "打击":
					RenwuWindow.doChengjiuRenwu(32);
					break;
				}
			}
		}

		return t;
	}


	public bool hasShow()
	{
		return this.gameObject.activeSelf;
	}

	/// <summary>
	/// True only for the same tollgate key, and only after its result has been handled.
	/// </summary>
	public bool hasCrossSate(int tollgatekey)
	{
		if(crossTollgateKey == tollgatekey && crossState==true)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// The OK button appears after a 0.5 second delay.
	/// </summary>
	IEnumerator showFaild()
	{
		Music.PlayAudioOnce("ms/fail",-1);

		failobj.SetActive(true);

		yield return new WaitForSeconds(0.5f);

		okbtn.SetActive(true);
	}
	
	/// <summary>
	/// Plays the win or fail sound, then sets the star count and badge from the grade. A value
	/// outside the four grades shows the fail panel and stops after 0.5 seconds, with no awards and
	/// no OK button. Graded runs wait 0.5 seconds, reveal the awards and then enable OK.
	/// </summary>
	IEnumerator ShowJuqingAwardView(UnLockType t, AwardInfo[] list)
	{
		yield return null;

		if (t == UnLockType.locked)
		{
			Music.PlayAudioOnce("ms/fail",-1);
		}
		else
		{
			Music.PlayAudioOnce("ms/win",-1);
		}

		
		switch (t)
		{
		case UnLockType.beautiful://美轮美奂
			wanmeiAnim.starCount = 4;
			wanmei.SetActive(true);
			winobj.SetActive(true);
			wanmeiimg.sprite = wanmeisp;
			break;
		case UnLockType.verygood:
			wanmeiAnim.starCount = 3;
			wanmei.SetActive(true);
			winobj.SetActive(true);
			wanmeiimg.sprite = verygoodsp;
			break;
		case UnLockType.good:
			wanmeiAnim.starCount = 2;
			wanmei.SetActive(true);
			winobj.SetActive(true);
			wanmeiimg.sprite = goodsp;
			break;
		case UnLockType.normal:
			wanmeiAnim.starCount = 1;
			wanmei.SetActive(true);
			winobj.SetActive(true);
			wanmeiimg.sprite = normalsp;
			break;
		default:
			failobj.SetActive(true);
			
			yield return new WaitForSeconds(0.5f);
			yield break;
		}
		yield return new WaitForSeconds(0.5f);

		yield return showAwards(list);
		
		okbtn.SetActive(true);
	}
	
	/// <summary>
	/// On a loss no awards are shown and the OK button stays hidden. Only the fail panel appears,
	/// with the lost points and the fight-level image.
	/// </summary>
	IEnumerator ShowFightAwardView(bool iswin, AwardInfo[] list)
	{
		if(iswin)
		{
			winobj.SetActive(true);
			wanmei.SetActive(true);
			wanmeiimg.sprite = winsp;
			Music.PlayAudioOnce("ms/win",-1);

			yield return new WaitForSeconds(0.5f);
			
			yield return showAwards(list);
			
			okbtn.SetActive(true);
		}
		else
		{
			failobj.SetActive(true);
			failview.failLost.SetActive(true);
			failview.failIcon.SetActive(false);

			ResExtern.setIMG(failview.duanwei,"dw/"+DataManager.fightLevel,null);

			okbtn.SetActive(false);

			Music.PlayAudioOnce("ms/fail",-1);
		}
	}
	
	/// <summary>
	/// Currency awards fill their own labels and skip the slot counter. Each other award waits 0.25
	/// seconds and takes the next slot. Example: [gongde, item A, zuanshi, item B] puts A in slot 0
	/// and B in slot 1.
	/// </summary>
	IEnumerator showAwards(AwardInfo[] list)
	{
		gongde.text = string.Empty;
		zuanshi.text = string.Empty;
		renqijuan.text = string.Empty;

		gongde.transform.parent.gameObject.SetActive(false);
		zuanshi.transform.parent.gameObject.SetActive(false);
		renqijuan.transform.parent.gameObject.SetActive(false);

		if (list != null)
		{
			int commodityindex = 0;

			for (var i = 0; i < list.Length; i++)
			{
				AwardInfo ainfo = list[i];

				switch (ainfo.type)
				{
				case AwardType.gongde:
					gongde.transform.parent.gameObject.SetActive(true);
					gongde.text = "+" + ainfo.number;
					continue;
				case AwardType.zuanshi:
					zuanshi.text = "+" + ainfo.number;
					zuanshi.transform.parent.gameObject.SetActive(true);
					continue;
				case AwardType.renqijuan:
					renqijuan.text = "+" + ainfo.number;
					renqijuan.transform.parent.gameObject.SetActive(true);
					continue;
				default:
					yield return new WaitForSeconds(0.25f);
					awardObjs[commodityindex].SetActive(true);
					MyPackData md = new MyPackData(ainfo.number, ainfo.info);
					CommodityView cv = awardsViews[commodityindex];
					
					cv.isScore = true;
					cv.init(md);

					GameObject objname = cv.name.gameObject;

					GameObject objnt = cv.name.transform.parent.gameObject;

					// The name and its parent start hidden and reappear after 0.4 and 0.2 seconds,
					// with their positions reset.
					objname.SetActive(false);
					objnt.SetActive(false);

					FuncTask.doOnceAfter(0.4f,()=>
					                     {
						objname.transform.localPosition=Vector3.zero;
						objname.SetActive(true);
					});

					FuncTask.doOnceAfter(0.2f,()=>
					              {
						objnt.transform.GetComponent<RectTransform>().anchoredPosition=new Vector2(0,-70);
						objnt.SetActive(true);
					});

					break;
				}
								
				// Reached only for commodities, because the currency cases continue before this
				// line.
				commodityindex++;
			}
		}
	}
	
	private void OnTollgateResultMSG(IRecvMSGData buff)
	{
		ResTollgateResultMSG res = Net2.deserMSG<ResTollgateResultMSG>(buff);
		
		// loadUnlock is read before the unlock is saved, so that check sees the state before
		// this result.
		bool wasLocked = TollgateMGR.loadUnlock(crossTollgateKey) == UnLockType.locked;
		TollgateMGR.saveUnlock(this.crossTollgateKey, this.unlocktype, false, true);

		crossState = true;
		
		// A first clear sets the level for this tollgate and the next one and records it in
		// crossNewTollgate. A repeat clear sets crossNewTollgate to -1.
		if (wasLocked)
		{
			DataManager.playerinfo.tdgAcount.SetLevel(crossTollgateKey);
			TollgateMGR.crossNewTollgate = crossTollgateKey;

			DataManager.playerinfo.tdgAcount.SetLevel(crossTollgateKey + 1);
		}
		else
		{
			TollgateMGR.crossNewTollgate = -1;
		}
		
		StartCoroutine(showProc(res));
	}
	
	/// <summary>
	/// Converting awardCommoditys here grants each reward. The order view follows the awards only
	/// for a tollgate run with a stored score that is not a sweep, and its flag is true only for
	/// saiche.
	/// </summary>
	IEnumerator showProc(ResTollgateResultMSG res)
	{
		awardInfo[] awardsNet = res.awardCommoditys.ToArray();
		AwardInfo[] awards = Array.ConvertAll(awardsNet, (neta) =>
		{
			AwardInfo newa = new AwardInfo(neta.key, neta.number);
			return newa;
		}
		);

		yield return ShowJuqingAwardView(unlocktype, awards);
		
		if (gameScore != -1 && entertype == EnterScoreType.tollgate && !isSaoDang)
		{
			if(tollgateType == TollgateType.saiche)
			{
				order.show(res, true, gameScore);
			}
			else
			{
				order.show(res, false, gameScore);
			}
		}
	}
	
	/// <summary>
	/// Hides the award slots, then the screen and the fight or tollgate view that belongs to the
	/// current entertype.
	/// </summary>
	public void hide()
	{
		foreach (GameObject item in awardObjs)
		{
			item.SetActive(false);
		}
		if (entertype == EnterScoreType.pk)
		{
			if (this.gameObject.activeSelf)
				this.gameObject.SetActive(false);
			
			Main.self.fight.hide();
		}
		else if (entertype == EnterScoreType.tollgate)
		{
			if (this.gameObject.activeSelf)
				this.gameObject.SetActive(false);
			
			Main.self.tollgate.hide();
		}
		
	}
	
	/// <summary>
	/// The result is read from the UI: the run counts as lost exactly when the fail panel is
	/// active.
	/// </summary>
	bool isWin()
	{
		if (failobj.activeSelf == true)
		{
			return false;
		}

		return true;
	}
		
	/// <summary>
	/// A PK result goes back to the challenge screen and then the main view. For a tollgate, a win
	/// at a listed yindaoStep saves the next step. Steps 4 and 13 go straight to the main page, and
	/// step 19 jumps to 30 and starts YDFuncs.yd30. Steps 18 to 23 also require tollgate keys 6 to
	/// 11 in order.
	/// </summary>
	public void closeBtn()
	{
		if (entertype == EnterScoreType.pk)
		{
			hide();
			
			Main.self.challenge.show(()=>
			                         {
				Main.self.show();
			                         });
			
		}
		else if (entertype == EnterScoreType.tollgate)
		{
			switch (DataManager.yindaoStep)
			{
			case 2:
				// Step 2 saves the fight set whether or not the run was won.
				FightSetMSG.saveFightSet(TeamType.maoxian);

				if (isWin() )                                                                                      
				{
					DataManager.saveYindaoStep(3);
				}
                break;
			case 3:
				if (isWin())
				{
					DataManager.saveYindaoStep(4);
				}
                break;
			case 4:
				if (isWin())
				{
					DataManager.saveYindaoStep(5);
					MainPageView.unlockYanchengBtn();
					
					hide();
					Main.self.show();
					return;
				}
                break;
				
			case 11:
				if (isWin())
				{
					DataManager.saveYindaoStep(12);
				}

                break;
				
			case 12:
				if (isWin())
				{
					DataManager.saveYindaoStep(13);
				}
                break;
				
			case 13:
				if (isWin())
				{
					DataManager.saveYindaoStep(14);
					
					hide();
					Main.self.show();
					return;
				}

                break;
			case 18:
				if(isWin() && this.crossTollgateKey == 6)
				{
					DataManager.saveYindaoStep(19);
				}
				break;
			case 19:
				if(isWin() && this.crossTollgateKey == 7)
				{
					DataManager.saveYindaoStep(30);
					YDFuncs.dyd = FuncTask.self.StartCoroutine(YDFuncs.yd30());
				}
				break;
			case 20:
				if(isWin() && this.crossTollgateKey == 8)
				{
					DataManager.saveYindaoStep(21);
				}
				break;
			case 21:
				if(isWin() && this.crossTollgateKey == 9)
				{
					DataManager.saveYindaoStep(22);
				}
				break;
			case 22:
				if(isWin() && this.crossTollgateKey == 10)
				{
					DataManager.saveYindaoStep(23);
				}
				break;
			case 23:
				if(isWin() && this.crossTollgateKey == 11)
				{
					DataManager.saveYindaoStep(24);
				}
				break;
			}

			// Closing on tollgate 11 unlocks both buttons on every close, whether the run was won
			// or lost.
			if(this.crossTollgateKey == 11)
			{
				MainPageView.unlockZhenRongBtn();
				MainPageView.unlockTiaozhanBtn();
			}

			hide();
			TollgateMGR.show(TollgateMGR.fromRI);
		}
	}
	
	/// <summary>
	/// Replays the same mode: a tollgate reshows, and anything else opens the challenge.
	/// </summary>
	public void restart()
	{
		hide();
		if (entertype == EnterScoreType.tollgate)
		{
			Main.self.tollgate.reshow();	
		}
		else
		{
			Main.self.OpenChallenge();
		}
		
	}
	
	public void preset()
	{
		
		
	}

}
