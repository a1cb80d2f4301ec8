/*
 * Runs a shared popup layer: a select panel of one to three captioned buttons that fire stored
 * callbacks, a background-click callback, a text window, and guide text and a guide hand placed
 * over a target element. Placement waits one frame in a coroutine, then maps the target through
 * Main.self.cam into this object's local rect and adds an offset. Start registers network handlers
 * that move the local tili and jingli values to what the server sends by adding the difference.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using talrono.evderex;
using System.Collections.Generic;

public class PopUI : MonoBehaviour{
	public Text t1;
	public Text t2;
	public Text t3;
	public System.Action a1;
	public System.Action a2;
	public System.Action a3;
	/// <summary>
	/// Invoked with this popup by kongbaiBtn; every show overload sets it to null, so
	/// setKongbaiClickAction has to come after show for the callback to survive.
	/// </summary>
	public System.Action<PopUI> kongbai;

	public GameObject select;


	public Text yinDaotxt;
	public RectTransform yindaoObj;
	public Text yindaoSayTxt;
	public HuoquWupinTishi huoqutishi;

	public GameObject txtWindow;
	public Text txtWindowTxt;

	public GameObject[] yindaoObjSay;
	/// <summary>
	/// Set by the index overload of setYindaoHand, but the coroutine that overload starts sets it
	/// back to -1 when it runs a frame later, so it holds the index only within the calling frame.
	/// </summary>
	public int sayindex=-1;

	void Start()
	{
        // Each handler deserializes the message as CommonCMD and takes its cmd field as the new
        // value.
        Net2.registRecvFunc(talrono.evderex.eCommand.resTiLiTongBu, onTiliTB);
        Net2.registRecvFunc(talrono.evderex.eCommand.resJingLiTongBu, onJingliTB);
	}


	public void setYindaoTxt(string txt,RectTransform rect,Vector2 relatePos)
	{
		StartCoroutine (yindaoTxtProc (txt, rect,relatePos));
	}

	System.Collections.IEnumerator yindaoTxtProc(string txt,RectTransform rect,Vector2 relatePos)
	{
		yield return null;
		yinDaotxt.gameObject.SetActive (true);
		yinDaotxt.text = txt;
		// With no target, relatePos is used as the anchored position itself.
		if (rect == null) {
            yinDaotxt.GetComponent<RectTransform>().anchoredPosition = relatePos;
				yield break;
		}
		Vector2 vec;
        // Maps the target's world position to a screen point and then into this object's local
        // rect, so the offset is added in this canvas's units; e.g. a result of (100,-40) with
        // relatePos (0,60) places the text at (100,20).
        RectTransformUtility.ScreenPointToLocalPointInRectangle((RectTransform)transform, RectTransformUtility.WorldToScreenPoint(Main.self.cam, rect.transform.position), Main.self.cam, out vec);
        
        (yinDaotxt.transform as RectTransform).anchoredPosition = vec + relatePos;
	}
	public void hideYindaoTxt()
	{
		if (yinDaotxt.gameObject.activeSelf) {
			yinDaotxt.gameObject.SetActive (false);
		}
	}
    public void setYindaoHand(RectTransform rect, Vector2 relatePos)
    {
        setYindaoHand((Transform)rect,  relatePos);
    }
    public void setYindaoHand(Transform rect, Vector2 relatePos)
    {
        // Clears every speech object and the speech text first; the index and string overloads
        // turn one back on after this call returns.
        for (int i = 0; i < yindaoObjSay.Length; i++)
        {
            yindaoObjSay[i].SetActive(false);
        }
		yindaoSayTxt.enabled=false;
        StartCoroutine(yindaoHandProc(rect, relatePos));
    }

	public void setYindaoHand(Transform rect, Vector2 relatePos,int index)
	{
		// rect must be a RectTransform or null, or the cast throws; index must lie within
		// yindaoObjSay.
		setYindaoHand((RectTransform)rect, relatePos);
		yindaoObjSay [index].SetActive (true);
		sayindex = index;
	}

	System.Collections.IEnumerator yindaoHandProc(Transform rect,Vector2 relatePos)
	{
		yield return null;
		yindaoObj.gameObject.SetActive (true);
		if (rect == null) {
			yindaoObj.anchoredPosition = relatePos;
		} else {
			Vector2 vec;
			Vector2 pos = RectTransformUtility.WorldToScreenPoint(Main.self.cam, rect.position);   
			RectTransformUtility.ScreenPointToLocalPointInRectangle((RectTransform)transform, pos, Main.self.cam, out vec);
			yindaoObj.anchoredPosition = vec+relatePos;
		}
		sayindex=-1;
	}
	public void setYindaoHand(Transform rect, Vector2 relatePos,string say)
    {
		setYindaoHand((RectTransform)rect,relatePos);
		yindaoSayTxt.text=say;
		yindaoSayTxt.enabled=true;
    }

	public void hideYinaoHand()
	{
		if (yindaoObj.gameObject.activeSelf) {
			yindaoObj.gameObject.SetActive (false);
		}
	}


	public void show(string s1,System.Action a1,string s2,System.Action a2,string s3,System.Action a3)
	{
		kongbai = null;
		select.SetActive (true);
		t2.transform.parent.gameObject.SetActive (true);
		t3.transform.parent.gameObject.SetActive (true);
		t1.text = s1;
		t2.text = s2;
		t3.text = s3;
		this.a1 = a1;
		this.a2 = a2;
		this.a3 = a3;
	}
	public void show(string s1,System.Action a1,string s2,System.Action a2)
	{
		kongbai = null;
		select.SetActive (true);
		t2.transform.parent.gameObject.SetActive (true);
		t3.transform.parent.gameObject.SetActive (false);
		t1.text = s1;
		t2.text = s2;
		this.a1 = a1;
		this.a2 = a2;
	}
	public void show(string s1,System.Action a1)
	{
		kongbai = null;
		select.SetActive (true);
		t2.transform.parent.gameObject.SetActive (false);
		t3.transform.parent.gameObject.SetActive (false);
		t1.text = s1;
		this.a1 = a1;
	}
	/// <summary>
	/// Hides the panel before the callback runs, so a callback that calls show again leaves the
	/// panel open.
	/// </summary>
	public void t1click()
	{
		select.SetActive (false);
		if (a1 != null) {
			a1();
		}
	}
	public void t2click()
	{
		select.SetActive (false);
		if (a2 != null) {
			a2();
		}
	}
	public void t3click()
	{
		select.SetActive (false);
		if (a3 != null) {
			a3();
		}
	}
	public void setKongbaiClickAction(System.Action<PopUI> kb)
	{
		kongbai = kb;
	}
	public void kongbaiBtn()
	{
		if (kongbai != null) {
			kongbai(this);
		}
	}

	public void closeSelect()
	{
		select.SetActive (false);
	}
	public void showAndi()
	{

	}


	public void openTxtWindow(string str)
	{
		txtWindow.SetActive (true);
		txtWindowTxt.text = str;
	}
	public void closeTxtWindow()
	{
		txtWindow.SetActive (false);
	}
    void onTiliTB(IRecvMSGData d)
    {
        CommonCMD cmd = Net2.deserMSG<CommonCMD>(d);

        tongbuTili(cmd.cmd);
    }
    /// <summary>
    /// Moves the local tili value to the server value through add and returns the change; e.g.
    /// local 40 and server 55 gives add(15) and returns 15, while equal values return 0.
    /// </summary>
    public static int tongbuTili(int tilivalue)
    {
        if (DataManager.playerinfo.tili.value != tilivalue)
        {
            int diff = tilivalue - DataManager.playerinfo.tili.value;
            DataManager.playerinfo.tili.add(diff);
            return diff;
        }
        else
        {
            DataManager.playerinfo.tili.value = tilivalue;
            return 0;
        }
    }
    void onJingliTB(IRecvMSGData d)
    {
        CommonCMD cmd = Net2.deserMSG<CommonCMD>(d);

        // Same sync as tongbuTili, applied to jingli and without a return value.
        if (DataManager.playerinfo.jingli.value != cmd.cmd)
        {
            DataManager.playerinfo.jingli.add(cmd.cmd - DataManager.playerinfo.jingli.value);
        }
        else
        {
            DataManager.playerinfo.jingli.value = cmd.cmd;
        }
    }

    /// <summary>
    /// Checks server-reported amounts by key: 1 zuanshi, 2 gongde, 3 renQiJuan, 4 tili. A mismatch
    /// only opens an OK window showing the server number; local data is not changed and other keys
    /// are skipped.
    /// </summary>
    void onPropertyXiaoyan(IRecvMSGData d)
    {
        ResPropterXiaoYan cmd = Net2.deserMSG<ResPropterXiaoYan>(d);

        foreach (ReqSendGifts rsg in cmd.ps)
        {
            switch (rsg.key)
            {
                case 1:
                    if (DataManager.playerinfo.zuanshi.value != rsg.number)
                    {
                        PopWindow.showOKWindow("BUG p1:" + rsg.number, null);
                    }
                    break;
                case 2:
                    if (DataManager.playerinfo.gongde.value != rsg.number)
                    {
                        PopWindow.showOKWindow("BUG p2:" + rsg.number, null);
                    }
                    break;
                case 3:
                    if (DataManager.playerinfo.renQiJuan.value != rsg.number)
                    {
                        PopWindow.showOKWindow("BUG p2:" + rsg.number, null);
                    }
                    break;
                case 4:
                    if (DataManager.playerinfo.tili.value != rsg.number)
                    {
                        PopWindow.showOKWindow("BUG p2:" + rsg.number, null);
                    }
                    break;
                
            }

        }
    }
}
