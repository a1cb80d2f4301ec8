/*
 * Drives a backpack panel that lists items in a grid under one of four entry modes, and adds
 * granted items to player data. Each public show overload sets entertype and its callback or list,
 * then calls the private show(). That resets the UI, activates the object, rebuilds the grid
 * through resetPack and getShowList, and starts the slide-in. hide and backbtn run the slide-out,
 * clear the grid and deactivate the object, and backbtn then reports an empty result to the gift
 * or task callback. The shared animc handle lets a new show or hide stop the slide already
 * running.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;

using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

using talrono.evderex;

public class GiftPack : MonoBehaviour {

	/// <summary>
	/// Grid that resetPack fills; its elements are indexed [row, column], hold PackElement_pack
	/// cells, and each cell carries MyPackData.
	/// </summary>
	public Pack p;
    public UIWindow showby;

    /// <summary>
    /// Detail panel that resetPack points at the first grid cell after each rebuild.
    /// </summary>
    public UseCommodity use;
    /// <summary>
    /// Visible only in gift and task modes: show() hides it, and those two overloads turn it on
    /// again afterwards.
    /// </summary>
    public GameObject goTaoBao;
	/// <summary>
	/// show, resetPack and hide all put this image back under this object's transform, keeping its
	/// local values; show and hide also disable it.
	/// </summary>
	public Image lightIMG;
	/// <summary>
	/// Slid along x by showAnim and hideAnim; show() places it at x = 640 before it eases in to x =
	/// 23.
	/// </summary>
	public RectTransform animobj;

	/// <summary>
	/// Second value passed to taskresult when the task-mode panel is closed through backbtn.
	/// </summary>
	public const int maxDaojuScore = 100;
	public int[] taskCommodityKeys = null;//关卡指定道具key
	public List<commodityConfig> likes = null;
	/// <summary>
	/// Task-mode callback; it has to be assigned after show(), because show() clears it.
	/// </summary>
	public UnityAction<int,int> taskresult=null;

	/// <summary>
	/// Handle of the running show or hide slide, so the next one stops it first and the two never
	/// move animobj together.
	/// </summary>
	Coroutine animc;

	/// <summary>
	/// Gift-mode callback; backbtn calls it with a null config and 0.
	/// </summary>
	public System.Action<commodityConfig,int> giftaction;
	int giftlv;

	/// <summary>
	/// Mode set by the show overloads; it decides which items getShowList returns and what backbtn
	/// and gotaobaoBtn do.
	/// </summary>
	public enum EnterType{
		gift=0,
		task=1,
		suipian=2,
        like=3
	}

    public EnterType entertype;

    bool hasScreenScale = false;
    /// <summary>
    /// Applies UICanvas screen scaling to this object's Canvas once, with the flag guarding against
    /// a repeat.
    /// </summary>
    protected void Start()
    {
        if (!hasScreenScale)
        {
            hasScreenScale = true;
            UICanvas.setScreenScale(this.GetComponent<Canvas>());
        }
    }


    void show(){

		lightIMG.transform.SetParent (this.transform, false);

        // Same starting x on every opening, so showAnim always slides in over the same distance.
        animobj.anchoredPosition = new Vector2(640f, -4f);
		lightIMG.enabled = false;

		// Clears task-mode state left from an earlier opening; the task overload sets both again
		// after this call returns.
		taskCommodityKeys = null;
		taskresult = null;

		goTaoBao.SetActive (false);

		// Unity cannot start a coroutine on an inactive object, so activation has to come before
		// resetPack and showAnim start.
		this.gameObject.SetActive (true);
		StartCoroutine (resetPack ());
		if (animc != null) {
			StopCoroutine (animc);
		}

		animc=StartCoroutine (showAnim ());

		// Records an analytics event labelled with the mode's enum name.
		TalkingDataGA.OnEvent1 ("背包",entertype.ToString ());
        if (DataManager.yindaoStep == YDNewGameStep.YDBackBackpack)
        {
            YDFuncs.selTaobao();
        }
        
    }


    /// <summary>
    /// Reads the grid's current cells rather than DataManager, and returns true at the first cell
    /// whose item type the current showrole accepts; empty cells, no showrole or no match give
    /// false.
    /// </summary>
    public bool hasCanUseGift(){

        foreach (PackElement_pack e in p.elements)
        {
            MyPackData data = e.getData<MyPackData> ();
            if(data!=null&&Main.self.rc.ri.showrole!=null&&Main.self.rc.ri.showrole.isGiftCanUse(data.config.type))
            {
                return true;
            }
        }
        return false;
    }
    
    /// <summary>
    /// Opens in suipian mode, whose filter keeps only RW items and whose back button only hides the
    /// panel.
    /// </summary>
    public void showSuipian()
    {
        entertype=EnterType.suipian;
        show();
    }

	/// <summary>
	/// show() resets taskresult and taskCommodityKeys to null, so both are assigned after it; a
	/// null taskCommodity is logged and still stored.
	/// </summary>
	public void show(int[] taskCommodity, UnityAction<int,int> taskresult){
        entertype = EnterType.task;
        show();
		this.taskresult = taskresult;

		if (taskCommodity == null) {
			Debug.LogError ("taskCommodity Config error");
		}
		taskCommodityKeys = taskCommodity;

        goTaoBao.SetActive (true);
    }

	/// <summary>
	/// Gift mode; goTaoBao is enabled after show() because show() disables it.
	/// </summary>
	public void show(int lv, System.Action<commodityConfig,int> giftAction){
		entertype = EnterType.gift;
        
		giftlv = lv;

		giftaction = giftAction;
		show ();

		goTaoBao.SetActive (true);
    }

    /// <summary>
    /// Like mode: getShowList lists one count-1 entry per config in l, in the given order.
    /// </summary>
    public void showLike(List<commodityConfig> l){
        entertype = EnterType.like;

        likes = l;

        show ();
    }
	/// <summary>
	/// Like mode wraps each liked config and skips sorting. Other modes filter DataManager.mypack
	/// through checkCommodityIsShow, then sort ascending by the type's enum value. List.Sort is not
	/// stable, so items of the same type have no fixed order.
	/// </summary>
	List<MyPackData> getShowList(){
        List<MyPackData> mps=new List<MyPackData>();
        if (entertype == EnterType.like) {
            foreach (commodityConfig c in likes) {
                mps.Add(new MyPackData(1, c));
            }
            return mps;
        }
        foreach (MyPackData data in DataManager.mypack.Values){
			if( checkCommodityIsShow(data.config.getType())){
                mps.Add(data);
            }
		}
        mps.Sort(delegate(MyPackData a, MyPackData b) { return (int)a.config.getType() - (int)b.config.getType(); }); 
        return mps;
	}

	public IEnumerator resetPack(){
		lightIMG.transform.SetParent (this.transform, false);

		p.hasInit = false;

		List<MyPackData> showlist = getShowList();

		// One row per four items plus one: 0 items give 1 row, 7 give 2, 8 give 3.
		int rowcount = showlist.Count / 4+1;

		if (!p.hasInit) {
            // The column count 4 matches the divisor above; yielding on initPackView makes sure
            // the grid is built before clear and addData run.
            yield return p.initPackView (rowcount, 4, 5, 4);
		} else {
            if (p.rowCount < rowcount)
            {
                yield return p.initPackView (rowcount, 4, 5, 4);
			}
		}

		// Empties every cell before refilling, so no items from a previous mode remain.
		p.clear ();

		foreach (MyPackData pd in showlist) {
			p.addData (pd);
		}


        // Selects the first cell as if pressed, with null event data, and shows it in the use
        // panel; with no items nothing is selected.
        if (p.dataCount > 0)
        {
            PackElement_pack frac = p.elements[0,0] as PackElement_pack;
            frac.OnPointerDown (null);
            use.show(frac);
        }
	}

    /// <summary>
    /// Gift mode shows every type except RW, TS and None; like mode shows all types; task and
    /// suipian show only RW. getShowList returns before calling this in like mode.
    /// </summary>
    bool checkCommodityIsShow(CommodityType t){
        if(entertype==EnterType.gift){
			switch (t) {
			case CommodityType.RW:
			case CommodityType.TS:
			case CommodityType.None:
				return false;

			default:
				return true;			
			}
		}
        if (entertype == EnterType.like) {
            return true;
        }
        switch (t) {
        case CommodityType.RW:
            return true;
        default:
            return false;
        }
	}


    /// <summary>
    /// Tiers by giftlv: up to 40 allows L0, up to 60 adds L40, up to 80 adds L60, above 80 adds
    /// L80. For example, giftlv 50 accepts L0 and L40 but not L60, and giftlv 0 or below falls in
    /// the first tier; other types give false.
    /// </summary>
    public static bool isGiftCanUse(int giftlv,CommodityType t){
		if (giftlv <= 40) {
			if (t == CommodityType.L0) {
				return true;
			}
		}else if(giftlv <= 60){
			if (t == CommodityType.L0||t == CommodityType.L40) {
				return true;
			}
		}else if(giftlv <= 80){
			if (t == CommodityType.L0||t == CommodityType.L40||t == CommodityType.L60) {
				return true;
			}
		}else{
			if (t == CommodityType.L0||t == CommodityType.L40||t == CommodityType.L60||t == CommodityType.L80) {
				return true;
			}
		}
		return false;
	}
	



	/// <summary>
	/// Disables the highlight at once and leaves the slide-out, grid clearing and deactivation to
	/// hideProc.
	/// </summary>
	public void hide(){
		lightIMG.enabled = false;
		lightIMG.transform.SetParent (this.transform, false);
		
		StartCoroutine (hideProc ());
	}

    /// <summary>
    /// Waits for the slide-out to finish before removing guide hints, clearing the grid and
    /// deactivating, so the panel stays visible while it moves.
    /// </summary>
    IEnumerator hideProc(){
        if (animc != null) {
            StopCoroutine (animc);
		}

        animc=StartCoroutine (hideAnim ());
        yield return animc;

        Main.self.popui.hideYinaoHand();
		Main.self.popui.hideYindaoTxt();

        p.clear();

		this.gameObject.SetActive (false);
	}

	/// <summary>
	/// Every mode hides the panel first. Gift mode then reports (null, 0) to giftaction, and task
	/// mode reports (0, maxDaojuScore), that is (0, 100), to taskresult.
	/// </summary>
	public void backbtn(){
        switch (entertype) {
		case EnterType.gift:
            hide();
			giftaction (null, 0);
			break;
		case EnterType.task:
            hide();
			taskresult (0, maxDaojuScore);
			break;
        case EnterType.suipian:
            hide();
            break;
        case EnterType.like:
            hide();
            break;
		default:
			Debug.LogError ("no back action");
			return;
		}
	}

	/// <summary>
	/// Deactivates this panel and, in gift or task mode, opens the taobao view with a closing
	/// action that restores the head or back state, reactivates this panel and rebuilds the grid;
	/// other modes only deactivate.
	/// </summary>
	public void gotaobaoBtn(){

        Main.self.popui.hideYinaoHand();
        Main.self.popui.hideYindaoTxt();

        this.gameObject.SetActive(false);
        int[] id=null;
		
		if (entertype == EnterType.gift) {
            id = new[]{ 2 };
			// The rebuild coroutine is hosted by FuncTask.self, so its lifetime follows that
			// object rather than this panel.
			Main.self.taobao.show (()=>{Main.self.rc.ri.setHead(); this.gameObject.SetActive(true); FuncTask.self.StartCoroutine(resetPack()); }, TaobaoCity.showtype.gift);
		} else if(entertype == EnterType.task){
            id=new int[1];
            Main.self.taobao.show (()=>{Main.self.tollgate.setHead();
                if(!DataManager.isInYindao())
                {
                    Main.self.bar.setBack(Main.self.tollgate.backBtn);
                }
                this.gameObject.SetActive(true); FuncTask.self.StartCoroutine(resetPack()); }, TaobaoCity.showtype.renwu);
		}


	}

	/// <summary>
	/// Adds number of item key to player data and returns a MyPackData describing the grant.
	/// </summary>
	public MyPackData addCommodity(int key,int number=1){
        // Negative keys go to counters on playerinfo. -10, -11 and -12 only build a MyPackData
        // without changing state, and any other negative key logs and returns null.
        if (key < 0)
        {
        switch(key)
        {
            case -1:
                DataManager.playerinfo.gongde.add(number);
                return new MyPackData(number, commodityConfigLoader.GetConfig(-1, true));
            case -2:
                DataManager.playerinfo.addZuanshi(number, "背包");
                return new MyPackData(number, commodityConfigLoader.GetConfig(-2, true));
            case -3:
                DataManager.playerinfo.renQiJuan.add(number);
                return new MyPackData(number, commodityConfigLoader.GetConfig(-3, true));
            case -4:
                DataManager.playerinfo.tili.add(number);
                return new MyPackData(number, commodityConfigLoader.GetConfig(-4, true));
            case -5:
                DataManager.playerinfo.tiaozhanjuan.add(number);
                return new MyPackData(number, commodityConfigLoader.GetConfig(-5, true));
            case -6:
                DataManager.playerinfo.jingli.add(number);
                return new MyPackData(number, commodityConfigLoader.GetConfig(-6, true));
            case -7:
                DataManager.playerinfo.saodaoJuan.add(number);
                return new MyPackData(number, commodityConfigLoader.GetConfig(-7, true));
            case -8:
                DataManager.playerinfo.linggan.add(number);
                return new MyPackData(number, commodityConfigLoader.GetConfig(-8, true));
            case -10:
                return new MyPackData(number, commodityConfigLoader.GetConfig(-10, true));
            case -11:
                return new MyPackData(number, commodityConfigLoader.GetConfig(-11, true));
            case -12:
                return new MyPackData(number, commodityConfigLoader.GetConfig(-12, true));
            default:
                Debug.Log ("error commodity key:" + key);
                return null;
        }
        }

		MyPackData data;
		// An item already held only has its count raised, and the stored object is returned with
		// the new total, e.g. 3 held plus 2 gives 5.
		if (DataManager.mypack.TryGetValue (key, out data)) {
			data.commodityNumber+=number;
			return data;
		} else {
			commodityConfig cc = commodityConfigLoader.GetConfig (key,true);
			// With no config, a count-0 item carrying the -1 config is returned and nothing is
			// stored.
			if (cc == null) {
                Debug.Log ("uset temp pack data:" + key);
                return new MyPackData (0, commodityConfigLoader.GetConfig (-1,true));
			}

            data = new MyPackData (number, cc);

            // Fragment items go to the role with the same key: an owned role gains them through
            // addSuiPian, otherwise a new RoleInfo built with number is added to myroles. Both
            // paths queue the role's frame and image resources on UpdateAPK3.bgdown, and the item
            // is not put in mypack.
            if (cc.type == "SP") {
                RoleInfo ri;

                if (DataManager.myroles.TryGetValue(key, out ri))
                {
                    UpdateAPK3.bgdown.add(ri.getFrameRes(), false);
                    UpdateAPK3.bgdown.add(ri.getIMGRes(), false);
                    ri.addSuiPian(number);
                }
                else
                {
                    ri = new RoleInfo(key, 1, 0, -1, number, 0);
                    UpdateAPK3.bgdown.add(ri.getFrameRes(), false);
                    UpdateAPK3.bgdown.add(ri.getIMGRes(), false);
                    DataManager.myroles.Add(key, ri);
                }

                return data;
            }
            // Equipment raises the count on the zhuangbeiData entry found from the equipConfig's
            // equiptype, order and type, and is not stored in mypack.
            if (cc.type == "ZB") {
                equipConfig e=equipConfigLoader.GetConfig(key,true);
                ZhuangbeiItemData zd= DataManager.zhuangbeiData.getEquip(e.equiptype,e.order,e.type);
                zd.number+=number;
                return data;
            }
            // A skin adds its index to the owning role's list only when that role is in myroles;
            // either way it is not stored in mypack.
            if (cc.type == "PF")
            {
                int k = cc.getPifuRoleKey();
                RoleInfo ri;
                if (DataManager.myroles.TryGetValue(k, out ri))
                {
                    DataManager.myroles[k].ownPifuIndexList.Add(cc.getPifuIndex());
                }
                return data;
            }

			// Only the remaining types enter mypack, so SP, ZB and PF keys keep taking the
			// new-item path on later grants.
			DataManager.mypack.Add (key, data);
			return data;
		}
	}

	/// <summary>
	/// Each frame moves animobj a quarter of the remaining gap toward x = 23, which never lands
	/// exactly, so the loop stops once x is at most 24 and then snaps. From 640 the gap of 617
	/// shrinks by 3/4 per frame and needs 23 frames (617 × 0.75^23 ≈ 0.83), so duration depends on
	/// frame rate.
	/// </summary>
	IEnumerator showAnim(){
		Vector2 pos = new Vector2 (23f, -4f);

		while (animobj.anchoredPosition.x > 24f) {
			yield return new WaitForEndOfFrame ();
			animobj.anchoredPosition = Vector2.Lerp (animobj.anchoredPosition, pos, 0.25f);
		}
		animobj.anchoredPosition = pos;
	}

	/// <summary>
	/// Same easing toward x = 640, stopping within 6 units: from 23 this takes 17 frames (617 ×
	/// 0.75^17 ≈ 4.6).
	/// </summary>
	IEnumerator hideAnim(){
		Vector2 pos = new Vector2 (640f, -4f);

		while (animobj.anchoredPosition.x < 634f) {
			yield return new WaitForEndOfFrame ();
			animobj.anchoredPosition = Vector2.Lerp (animobj.anchoredPosition, pos, 0.25f);
		}
		animobj.anchoredPosition = pos;
	}
}
