/*
 * A MonoBehaviour for one stage tile on the stage map. initView sets it up from a zero-based
 * index: past the config count, or with no page config, the tile becomes a filler with no config;
 * otherwise it reads the unlock rating from TollgateMGR, the page list and the background image.
 * Pressing a tile selects it through TollgateMGR.curSelBtn and shows the info popup, and pressing
 * the same tile again enters it. Locked tiles either become the current destination or are grayed
 * out with an opening date worked out from DataManager.opendTollgateIndex.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using System;
using talrono.evderex;

public class TollgateBtn : MonoBehaviour, IPointerDownHandler
{
	public GameObject light;
	public Image typeimg;
	public Image tollgateBG;
	public Text indextxt;
	public Sprite[] typesprites;
	public TollgateInfoPos infopos;
	public Text openTime;
    public Image daixuImg;

	public int btnIndex;

	public tollgateConfig config;
	public List<tollgatePageConfig> pagelist;
	public string tollgateType;
	public UnLockType unlocktype;
	public bool isDes;
  

	/// <summary>
	/// Any string not matched here, null included, maps to branch.
	/// </summary>
	public TollgateType getTollgateType(){

        switch (tollgateType)
        {
            case "赛车":
                return TollgateType.saiche;
            case "打击":
                return TollgateType.daji;
            case "戳屏":
                return TollgateType.dianping;
            case "购物":
                return TollgateType.daoju;
            case "对战":
                return TollgateType.pk;
            default:
                return TollgateType.branch;
        }

    }

	public void setBtnIndex(int index){
		btnIndex = index;
	}

	/// <summary>
	/// A null config marks a filler tile, which cannot be selected.
	/// </summary>
	public void SelTollgate(){
        if (config == null)
        {
            return;
        }
        // Pressing the tile that is already selected confirms entry; pressing a different one
        // first clears the highlight on the old selection.
        if(TollgateMGR.self.curSelBtn != null)
        {
            if (TollgateMGR.self.curSelBtn == this)
            {
                TollgateMGR.self.EnterTollgateBtn();
                return;
            }else
            {
                TollgateMGR.self.curSelBtn.unSel();
            }
            
        }
        sel();
	}

    /// <summary>
    /// Entry needs the tile to be unlocked or to be the destination, and stamina of at least
    /// saoDangUseTili.
    /// </summary>
    public bool canEnter()
    {
        if (unlocktype == UnLockType.locked && !isDes)
        {
            return false;
        }
        if (DataManager.playerinfo.tili.value < DataManager.gameconfig.saoDangUseTili)
        {
            return false;
        }

        return true;
    }

	public void setLock(){
		light.SetActive(false);
		typeimg.enabled = false;
		tollgateBG.material = TollgateMGR.self.graymat;
		
		// The flag is cleared before sending, so only the first locked tile reached after the
		// refresh time sends the request. The reply handler is registered on this tile, so that
		// reply updates opendTollgateIndex and redraws this tile's date.
		if (DataManager.needRefreshOpenTollgate && DateTime.Now > DataManager.tollgateRefreshTime)
		{
			DataManager.needRefreshOpenTollgate = false;
			CommonCMD req = new CommonCMD();
			req.cmd = 1;
			Net2.sendMSG(eCommand.reqCMD, req);
			Net2.registRecvFunc(eCommand.resCMD, resNewOpenTollgate);
		}
        setOpenTime();
    }

    void resNewOpenTollgate(IRecvMSGData d)
    {
        CommonCMD res = Net2.deserMSG < CommonCMD >(d);
        DataManager.opendTollgateIndex = res.cmd;
        setOpenTime();
    }

    /// <summary>
    /// A stage counts as opened only when its key is below the opened index. For example, with an
    /// index of 50, keys 0–49 are open and key 50 is not.
    /// </summary>
    public bool hasOpened()
    {
        
        if (config.key >= DataManager.opendTollgateIndex)
            return false;
        return true;
    }

    /// <summary>
    /// Day offsets use integer division. With open 50 and key 100, the key is below 120, giving 2
    /// days. With open 60 and key 85, it is 1 + 25/10 = 3 days. With open 50 and key 160, it is 3 +
    /// 20/10 = 5 days.
    /// </summary>
    void setOpenTime()
    {
        if (hasOpened())
            return;
        openTime.enabled = true;
        int open = DataManager.opendTollgateIndex;
        int day = config.key - open;
        DateTime opentime;
        if (open == 50)
        {
            if (config.key < 90)
            {
                opentime = DateTime.Now.AddDays(1);
            }
            else if (config.key < 120)
            {
                opentime = DateTime.Now.AddDays(2);
            }
            else if (config.key < 140)
            {
                opentime = DateTime.Now.AddDays(3);
            }
            else
            {
                opentime = DateTime.Now.AddDays(3 + (config.key - 140) / 10);
            }
        }
        else if (open == 90)
        {
            if (config.key < 120)
            {
                opentime = DateTime.Now.AddDays(1);
            }
            else if (config.key < 140)
            {
                opentime = DateTime.Now.AddDays(2);
            }
            else
            {
                opentime = DateTime.Now.AddDays(3 + (config.key - 140) / 10);
            }
        }
        else if (open == 120)
        {
            if (config.key < 140)
            {
                opentime = DateTime.Now.AddDays(1);
            }
            else
            {
                opentime = DateTime.Now.AddDays(2 + (config.key - 140) / 10);
            }
        }
        else
            opentime = DateTime.Now.AddDays(1 + (config.key - open) / 10);
        // A computed time before 05:00 moves back one day. At 02:00, now plus one day is 02:00
        // tomorrow, so the label shows today's date.
        if (opentime.Hour < 5)
        {
            opentime = opentime.AddDays(-1);
            //当天刷新吧
        }

            
        openTime.text =opentime.Month+"月"+opentime.Day+"日开启";
        
    }

	/// <summary>
	/// Selection highlights the tile, makes it TollgateMGR's current button and opens the shared
	/// info popup at this tile's infopos.
	/// </summary>
	void sel(){
		light.SetActive(true);
		TollgateMGR.self.curSelBtn = this;
		TollgateMGR.self.infoView.show(config,tollgateType,unlocktype,infopos);
	}

	public void unSel(){
        
        light.SetActive(false);
	}

	/// <summary>
	/// The tile is marked as the destination and its icon hidden. After 0.1 s, TollgateMGR.newimg
	/// is placed over the index text, shifted by (15, -3), and the cross effect plays. SelTollgate
	/// turns the highlight back on and makes this the selected tile.
	/// </summary>
	public void setDes(int tollgateindex)
    {
        isDes = true;
        light.SetActive(false);
        typeimg.enabled = false;
        FuncTask.doOnceAfter(0.1f, () => {
            
            TollgateMGR.self.showCrossNewTollgateEff(this);
            TollgateMGR.self.newimg.enabled = true;
            TollgateMGR.self.newimg.transform.position = indextxt.transform.position;
            TollgateMGR.self.newimg.rectTransform.anchoredPosition = TollgateMGR.self.newimg.rectTransform.anchoredPosition + new Vector2(15, -3);
        });
        SelTollgate();
        setOpenTime();
    }

    /// <summary>
    /// Background, CG and card images are queued under their own folder prefixes; null or empty
    /// names are skipped.
    /// </summary>
    void downTollgateRes(string bg, TollgatePageInfo page)
    {
        UpdateAPK3.bgdown.add("tollgatebg/"+bg);
        foreach(var p in page.pagelist)
        {
            if (p.CG != null && p.CG != string.Empty)
            {
                UpdateAPK3.bgdown.add("cg/"+p.CG);
            }
            if (p.img1res != null && p.img1res != string.Empty)
            {
                UpdateAPK3.bgdown.add("cards1/"+p.img1res+"/0");
            }
            if (p.img2res != null && p.img2res != string.Empty)
            {
                UpdateAPK3.bgdown.add("cards1/"+p.img2res+"/0");
            }
        }
    }

    /// <summary>
    /// The label is the index plus one, so index 0 shows "1".
    /// </summary>
    public void initView(int btnTollgateIndex){
		
        
		light.SetActive(false);
        typeimg.enabled = true;

        // Indexes past the loaded configs get a numbered filler tile with no config.
        if (btnTollgateIndex >= tollgateConfigLoader.Data.Count)
        {
            indextxt.text = (btnTollgateIndex + 1).ToString();
            setNull();
            return;
        }

        

        daixuImg.gameObject.SetActive(false);
        

        openTime.enabled = false;
        
        indextxt.text = (btnTollgateIndex+1).ToString();
        unlocktype = TollgateMGR.loadUnlock(btnTollgateIndex);

        // Each tile's rating is added to the page score before the page-config check, so a tile
        // that later becomes a filler is still counted.
        TollgateMGR.curpageScore += (int)unlocktype;


        config = tollgateConfigLoader.GetConfig(btnTollgateIndex);

        TollgatePageInfo page =  ConfigExtern.getPageConfigs(btnTollgateIndex);
        // If the page config is missing, the dialog is shown and the tile becomes a filler.
        if (page == null)
        {
            PopWindow.showOKWindow("关卡未配置"+btnTollgateIndex);
            setNull();
            return;
        }

        tollgateType	= page.tollgateType;
		pagelist 		= page.pagelist;

		tollgateBG.material = null;
		// A locked stage becomes the destination when it is the first stage, or when the previous
		// stage is unlocked and this index is not above opendTollgateIndex. Any other locked stage
		// is grayed out.
		switch(unlocktype){
			case UnLockType.locked :
                //第一关 或者前一关已通关且已开放 当日可以挑战
                if (btnTollgateIndex == 0)
                {
                    setDes(btnTollgateIndex);
                    tollgateBG.material = null;
                }
                else if(btnTollgateIndex>0&& TollgateMGR.loadUnlock(btnTollgateIndex - 1) != UnLockType.locked&&btnTollgateIndex<=DataManager.opendTollgateIndex
                    )
                {
                    setDes(btnTollgateIndex);
                    tollgateBG.material = null;
                }
                else
                {
                    setLock();
                }
				break;
			case UnLockType.normal:
				// Ratings normal to beautiful use sprites 0–3, so typesprites needs at least four
				// entries.
				typeimg.sprite = typesprites[0];
                tollgateBG.material = null;
                break;
			case UnLockType.good:
                typeimg.sprite = typesprites[1];
                tollgateBG.material = null;
                break;
			case UnLockType.verygood:
                typeimg.sprite = typesprites[2];
                tollgateBG.material = null;
                break;
			case UnLockType.beautiful:
                typeimg.sprite = typesprites[3];
                tollgateBG.material = null;
                break;
		}
        // After the image loads, the background is resized to a fixed 750:1334 shape from the
        // parent's size. A 750x1000 parent (ratio 0.75) with a 0.5625 image is wider, so it
        // becomes 750 wide and 750*1334/750 = 1334 high. Otherwise the height matches the parent
        // and width = height*750/1334.
        ResExtern.setIMG(tollgateBG, "tollgatebg/" + config.background, () => { 

            RectTransform pt = (transform.parent as RectTransform);
            float parentratio = pt.sizeDelta.x/pt.sizeDelta.y;
            float imgratio = tollgateBG.rectTransform.sizeDelta.x / tollgateBG.rectTransform.sizeDelta.y;
            if (parentratio > imgratio)
            {
                float f = 1334.0f / 750.0f;


                tollgateBG.rectTransform.sizeDelta = new Vector2(pt.sizeDelta.x, pt.sizeDelta.x * f);

            }
            else
            {
                float f = 750.0f/1334.0f;


                tollgateBG.rectTransform.sizeDelta = new Vector2(pt.sizeDelta.y * f, pt.sizeDelta.y);
            }
        });

    }

	/// <summary>
	/// Clearing the config is what makes SelTollgate ignore this filler tile.
	/// </summary>
	public void setNull(){
		light.SetActive(false);
		typeimg.enabled = false;
        tollgateBG.sprite = TollgateMGR.self.imgDaiXuBG;
        daixuImg.gameObject.SetActive(true);
        config = null;
    }

	IEnumerator  loadhead(string headres){
        ResLoader.LoadTask<Sprite>  res = ResLoader.LoadOrPeek<Sprite>("icon/"+headres);
        yield return res;
    }

    /// <summary>
    /// Selection fires on pointer down, not on release.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
		SelTollgate();
    }
}
