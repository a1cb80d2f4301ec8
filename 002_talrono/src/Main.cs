/*
 * Runs the main screen: the coroutine Start waits for DataManager to finish loading, then
 * initializes the main page, loads the role's Spine skeleton, requests notices and calls show.
 * After that, either the guide takes over or a sign-in window or activity load follows. Most Open
 * methods hide this object and open one sub-screen, often passing show as the callback that brings
 * the main screen back. Scene load and unload callbacks drive the additive nvpusel and run scenes,
 * and the static self field lets other code reach the instance.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.Events;
using talrono.evderex;
using LuaInterface;
using UnityEngine.SceneManagement;
using Spine.Unity;

/// <summary>
/// Each of the four requests sends an empty CommonCMD through Net2; only the eCommand value tells
/// them apart.
/// </summary>
public static class MainMSG {
	public static void buyTili() {
		talrono.evderex.CommonCMD cmd = new talrono.evderex.CommonCMD ();
		Net2.sendMSG<talrono.evderex.CommonCMD> (eCommand.reqBuytili, cmd);
	}

	public static void buyJingli() {
		talrono.evderex.CommonCMD cmd = new talrono.evderex.CommonCMD ();
		Net2.sendMSG<talrono.evderex.CommonCMD> (eCommand.reqBuyJingli, cmd);
	}

	public static void buyTiaoZhanQuan() {
		talrono.evderex.CommonCMD cmd = new talrono.evderex.CommonCMD ();
		Net2.sendMSG<talrono.evderex.CommonCMD> (eCommand.reqBuyTiaoZhanQuan, cmd);
	}

	public static void buyGongde() {
		talrono.evderex.CommonCMD cmd = new talrono.evderex.CommonCMD ();
		Net2.sendMSG<talrono.evderex.CommonCMD> (eCommand.reqBuyGongde, cmd);
	}
}

public class Main : MonoBehaviour
{
    /// <summary>
    /// Assigned at the start of Start, so it stays null until then; hide, show, OpenTaobaoCity and
    /// OpneFightSet reach members through it.
    /// </summary>
    public static Main self;

    public Canvas canvas;
	//公共资源，用于放置一些cocos中的零散资源。为了方便管理
	public StaticIconRes commonIcon;
	public MainPageView mainpage;
    public RoleCultivate rc;
    public FightOrder forder;
	public ChallengeManager challenge;
	public PopUI popui;
	public TaobaoCity taobao;
	public GiftPack pack;
	public Fight fight;
	public FightSet fightconfig;
	public TollgateMGR tollgatemgr;
	public Tollgate tollgate;
	public Toolbar bar;
	public Yindao yd;
	public CubeTransparent ydct;
	public GongaoXiaoxi gonggao;
	public ZuanshiSC zuanshisc;
	public Animator btnAnim;
	public DuiBai yindaoDuibai;
	public Text zhandoulitxt;
	public Transform spineBtn;
	public Score sc;
	public ChouKa ck;
	public gameClick gameclick;
	public gameHit gamehit;
	public Camera cam;
	public SkeletonGraphic rolespine;

	/// <summary>
	/// Makes UICanvas.setScreenScale run only the first time Start runs on this instance.
	/// </summary>
	bool hasScreenScale;

	// test anim index
	public int testAnimIndex = 1;

    // Use this for initialization
    IEnumerator Start()
    {
        // Set before the Lua init below so anything it triggers can already reach Main.self.
        self = this;
		if (!hasScreenScale) {
			// reset scale once for different screen size
			hasScreenScale = true;
			UICanvas.setScreenScale (GetComponent<Canvas> ());
		}

		// set waitUI active
		transform.Find("waitInit").gameObject.SetActive(true);

		// set PC screen size
		if (Application.platform == RuntimePlatform.WindowsPlayer) {
			// Only Windows standalone builds get this fixed 750x1334 fullscreen resolution.
			Screen.SetResolution (750, 1334, true);
		}

		// enter test ui
		if (app.isInTestContext ()) {
			transform.FindChild ("TEST").gameObject.SetActive (true);
		} else {
			transform.FindChild ("TEST").gameObject.SetActive (false);
		}

		// add callbacks for scene load
		SceneManager.sceneLoaded += loadedScene;
		// add callback for scene unload
		SceneManager.sceneUnloaded += unloadedScene;

		// init lua file
		LuaMGR.dofile ("logic/timedHuoDong");

		// call init function for lua
		LuaMGR.callFunc("init", this.gameObject);
		
		// 等待数据初始化
		while (!DataManager.hasInitEnd) {
			// Polls once per frame until DataManager reports its data loaded; mainpage.init and
			// everything after it read that data.
			yield return new WaitForEndOfFrame();
		}
        // 数据init完成之后初始化
        // 任务信息
        mainpage.init();
		// listen newbie renwu
		mainpage.renwu.listenRenwuInfo();

		// use AB to load spine
		FuncTask.self.StartCoroutine(loadSpine());
		// destroy wait UI
		Destroy(transform.Find("waitInit").gameObject);
		
		// request gonggao and xiaoxi
		gonggao.reqXiaoxi();
		gonggao.reqGonggao();

		// request phone push config
		SDKRec.addPhonePushMSG();

		// 进入主界面
		if (show ()) {
			// 受引导中断
			FuncTask.doOnceAfter(0.1f, PopWindow.hideWaitWindow);
			// show returns true when the guide takes over the main screen; Start then stops here,
			// skipping sign-in and activity loading, and hides the wait window after 0.1 seconds.
			yield break;
		}

		// Waits one frame after show before choosing between the sign-in window and the activity
		// load.
		yield return null;

		// When hasDoQianDao reports false the qiandao window opens, otherwise loadHD runs as a
		// coroutine; both paths then hide the wait window.
		if (!mainpage.qiandao.hasDoQianDao ())
		{
			mainpage.qiandao.show();
		}else{
			StartCoroutine(mainpage.loadHD());
		}

		PopWindow.hideWaitWindow ();
    }

	/// <summary>
	/// Builds the asset path from the chosen role, e.g. useNvPu "luoli" gives "nvpu/luolia".
	/// Animation 0 is used as the looping idle and higher indices as one-shot actions. onSelNvPuEnd
	/// runs this again after a new role is picked.
	/// </summary>
	private IEnumerator loadSpine() {
		string spineRes = "nvpu/" + DataManager.useNvPu + "a";
		yield return ResExtern.setSpine1(rolespine, spineRes);

		// first time play anim 
		rolespine.AnimationState.SetAnimation(0, rolespine.SkeletonData.Animations.Items[1], false);
		// Queues idle to loop after a delay equal to idle's own duration.
		rolespine.AnimationState.AddAnimation(0, rolespine.SkeletonData.Animations.Items[0], true, rolespine.SkeletonData.Animations.Items[0].Duration);

		// unload all assets from AB
		Resources.UnloadUnusedAssets();

		// Unless the guide step is 29 or 10, voice clip 1 plays with animation 1, and idle resumes
		// after animation 1's duration.
		if (DataManager.yindaoStep != 29 && DataManager.yindaoStep != 10) {
			int randIndex = 1;
			Music.PlayAudioOnce("nvpu/" + DataManager.useNvPu + "/" + randIndex.ToString(), 1.0f);
			rolespine.AnimationState.SetAnimation(0, rolespine.SkeletonData.Animations.Items[randIndex], false);
			rolespine.AnimationState.AddAnimation(0, rolespine.SkeletonData.Animations.Items[0], true, rolespine.SkeletonData.Animations.Items[randIndex].Duration);
		}
	}

	/// <summary>
	/// Editor context menu entry that plays testAnimIndex once, for checking animations by hand.
	/// </summary>
	[ContextMenu("playAnim")]
	void playAnim() {
		rolespine.AnimationState.SetAnimation(0, rolespine.SkeletonData.Animations.Items[testAnimIndex], false);
	}

	public void OpenRoleCultivate()
    {
		hide ();
        rc.show();
    }

    public void OpenFightOrder()
    {
		hide ();
        forder.show(null, 0);
    }

    public void OpenChallenge()
    {
		hide ();
		// Started on FuncTask.self rather than this object, because hide has just deactivated this
		// GameObject and Unity does not run coroutines on inactive objects.
		FuncTask.self.StartCoroutine (ocproc ());
    }

	/// <summary>
	/// Waits two end-of-frame steps after hiding before opening the challenge screen.
	/// </summary>
	IEnumerator ocproc() {
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();

		challenge.show(null);
	}

	public void OpenTaobaoCity() {
		self.hide();
		self.popui.hideYinaoHand();
		// show is passed as the callback, so the main screen comes back when taobao calls it.
		taobao.show(() => {
			show();
		}, TaobaoCity.showtype.yunying);
	}

    public void OpenPack()
    {
		// Unlike the other Open methods, this one leaves the main screen visible.
		pack.showSuipian ();
    }

    public void OpenChouKa()
    {
		hide ();
        ck.show(false);
    }

	public void OpenTollgateMGRBtn() {
		hide ();
		TollgateMGR.show(false);
	}

	public void OpneFightSet() {
		hide ();
		self.popui.hideYinaoHand();
		fightconfig.showSet ();
	}

	public void testGM() {
		GameObject.Find("PopUI").transform.FindChild("GMOrder").gameObject.SetActive(true);
	}

	public void testHit() {
		hide ();
		gameHit.show(1, (a, b) => {
			show();
		});
	}

	public void testRun()
	{
		hide();
		// The run scene is loaded additively, so this scene stays loaded underneath it.
		SceneManager.LoadScene("run", LoadSceneMode.Additive);
		// 操作UI应该写在这个回调之后
		SceneManager.sceneLoaded -= onRunLoad;
		// Removing the handler before adding it keeps onRunLoad subscribed once, even if testRun
		// is called repeatedly.
		SceneManager.sceneLoaded += onRunLoad;
		// The main camera stays off while the run scene is up; onRunEnd turns it back on.
		cam.gameObject.SetActive(false);
	}

	[ContextMenu("testFuncs")]
	public void testFuncs()
	{
		CommodityView[] cs = GameObject.FindObjectsOfType<CommodityView>();
		Debug.Log(cs.Length);
	}

	private void onRunLoad(Scene s, LoadSceneMode mode)
	{
		if (s.name == "run")
		{
			// Only the run scene is handled: its CarRun gets fixed parameters and the player name,
			// and onRunEnd is attached as its end callback.
			CarRun cr = GameObject.Find("carLand").GetComponent<CarRun>();
			cr.initParam(60, 5, DataManager.playerinfo.name, 200, 10000);
			cr.onEnd = onRunEnd;
		}
	}

	// 竞速回掉
	private void onRunEnd(int s, int m)
	{
		BackGroundDown.pause = false;
		Debug.Log("onRunEnd:" + s + "," + m);
		// Unloading the scene and restoring the main screen and camera are handed to
		// FuncTask.doOnceAfter with zero delay instead of being done inside this callback.
		FuncTask.doOnceAfter(0f, ()=>{
			SceneManager.UnloadScene("run");
			show();
			cam.gameObject.SetActive(true);
			Debug.Log("score:" + s);
		});
	}

	public void testClick()
	{
		// Fills GameClickInfo with fixed test values; the completion callback brings the main
		// screen back.
		GameClickInfo gci = new GameClickInfo();
		gci.imgtype = "1";
		gci.imgres = "1";
		gci.preSay = "打死张三";
		gci.resultSay = "张三被打了";
		hide();
		gameClick.show(gci, (a, b)=>{
			show();
		});
	}

	public void testShoot()
	{
	}

	//按钮动画
	public void animBtnsShow(){
		Debug.Log ("bb");
		// The animator integer "a" stores the button state: 2 means shown and 1 means hidden,
		// which animBtnsHasShow and onAnimRoleBtn read back.
		btnAnim.SetInteger ("a", 2);
		btnAnim.Play ("tubiao-chu");
	}

	//按钮动画
	public void animBtnsHide(){
		btnAnim.SetInteger ("a", 1);
	}

	public bool animBtnsHasShow(){
		// Only the value 2 counts as shown; 1 or any other value returns false.
		if (btnAnim.GetInteger ("a") == 2)
		{
			return true;
		}

		return false;
	}

	public bool animBtnHasPosOK()
	{
		//前面2个按钮的位置是 261, 56。只要不是这个位置就可以
		if (btnAnim.transform.Find("7").transform.GetComponent<RectTransform>().anchoredPosition.x < 260.1f)
		{
			return true;
		}

		return false;
	}

	//角色按钮的callback
	public void onAnimRoleBtn()
	{
		// the first time couldn't click role
		if (DataManager.yindaoStep > 28) {
			
			// A tap toggles the buttons only when the guide step is past 28; any value other than
			// 1, including an unset 0, becomes 1.
			if (btnAnim.GetInteger ("a") == 1) {
				btnAnim.SetInteger ("a", 2);
			} else {
				btnAnim.SetInteger ("a", 1);
			}
		}

		// Each guard below returns before any voice or animation is started.
		if (rolespine == null) {
			return;
		}

		if (rolespine.SkeletonDataAsset == null) {
			return;
		}

		// check whether spine is valid
		if (!rolespine.IsValid) {
			return;
		}

		// check whether spine is active
		if (!rolespine.gameObject.activeSelf) {
			return;
		}

		// While Music.hasAudioOnce reports true, a tap plays nothing new.
		if (Music.hasAudioOnce ()) {
			return;
		}

		// Random.Range with ints excludes the upper bound, so this picks 1 to Count-1 and never
		// idle 0; e.g. with 12 animations it returns 1 to 11.
		int randIndex = UnityEngine.Random.Range (1, rolespine.SkeletonData.Animations.Count);
		// Per-role remaps replace certain indices: yujie 1 becomes 2, luoli 7 becomes 6, yinv 11
		// becomes 10. The voice path uses the same index, so luoli with a roll of 7 plays
		// "nvpu/luoli/6" together with animation 6.
		if (randIndex == 1 && DataManager.useNvPu == "yujie")
		{
			randIndex = 2;
		}
		if (randIndex == 7 && DataManager.useNvPu == "luoli")
		{
			randIndex = 6;
		}
		if (randIndex == 11 && DataManager.useNvPu == "yinv")
		{
			randIndex = 10;
		}
		
		Music.PlayAudioOnce ("nvpu/" + DataManager.useNvPu + "/" + randIndex.ToString(), 1.0f);

		rolespine.AnimationState.SetAnimation(0, rolespine.SkeletonData.Animations.Items[randIndex], false);
		rolespine.AnimationState.AddAnimation(0, rolespine.SkeletonData.Animations.Items[0], true, rolespine.SkeletonData.Animations.Items[randIndex].Duration);
		
		Debug.Log("roleplayAnim:" + rolespine.SkeletonData.Animations.Items[randIndex].Name);
	}

	//是否显示主界面
	public bool hasShow()
	{
		return gameObject.activeSelf;
	}

	/// <summary>
	/// Activates the screen, hides the toolbar, starts the main music loop and shows the attack
	/// team's fight power truncated to an int. It then calls Lua showMain and mainpage.show. Start
	/// relies on the return value: true means the guide was activated, false means Lua tryShowLibao
	/// was called.
	/// </summary>
	public bool show()
	{
		gameObject.SetActive(true);

		bar.hide();

		Music.PlayAudioLoop ("ms/bgmain01");

		// 开启战斗力变化特效
		zhandoulitxt.text = ((int)DataManager.calculateFightRoleProperty(TeamType.jingong, PropertyType.zhandouli)).ToString ();

		GetComponent<LuaBehaviour>().callFunc("showMain", transform);

		mainpage.show ();

		if (YDFuncs.checkYindaoStepMain()) {
			/*如果是按主线点击*/
			self.yd.gameObject.SetActive(true);
			return true;
		} else {
			LuaMGR.callFunc("tryShowLibao");
		}

		return false;
	}
	

	// show nvpu select
    public void ShowSelNvpu()
    {
		// close all inputs
		PopWindow.stopUIInput ();
		// UI input stays stopped until loadedScene sees nvpusel arrive and starts it again.
		StartCoroutine (showNvpuProc ());
    }

	private IEnumerator showNvpuProc() {
		// load Scene
		var res = ResLoader.LoadOrPeek<UnityEngine.Object>("scene/nvpusel");
		// Waits for the scene asset to load before starting the additive scene load.
		yield return res;

		res.loadSceneAsync(UnityEngine.SceneManagement.LoadSceneMode.Additive);
	}

	/// <summary>
	/// Subscribed in Start, so it is called for every loaded scene; only nvpusel is handled.
	/// </summary>
	private void loadedScene(Scene s, LoadSceneMode m)
	{
		// only for nvpusel scene
		if (s.name == "nvpusel")
		{
			// open menus
			PopWindow.startUIInput();
			// NvPuSelect is found under the nvpusel root and calls onSelNvPuEnd when selection
			// finishes.
			NvPuSelect nps = GameObject.Find("nvpusel").GetComponentInChildren<NvPuSelect>();
			nps.show(onSelNvPuEnd);
		}
	}

	private void unloadedScene(Scene s)
	{
		// 卸载nvpu选择界面之后开启主界面的日程表
		if (s.name == "nvpusel")
		{
			Debug.Log("点击日程表");

			// Unloading nvpusel records guide step 6 before richengDes runs.
			DataManager.saveYindaoStep(6);

			YDFuncs.richengDes();
		}
	}

    public void hide()
    {
		//隐藏指引的手
		self.popui.hideYinaoHand();
        gameObject.SetActive(false);
    }

	public void hideObj(GameObject obj) {
		obj.SetActive (false);
	}

    // 在nvpu选择的界面回掉
	private void onSelNvPuEnd()
	{
		// close scene
		SceneManager.UnloadScene("nvpuSel");

		// Refreshes the displayed name, then reloads the skeleton for the role now stored in
		// useNvPu.
		mainpage.nametxt.text = DataManager.playerinfo.name;
		Debug.Log("reload:" + DataManager.useNvPu);

		StartCoroutine (loadSpine ());
	}

    // 配置新手完成人物任务
	private void setYindaoRenwu(bool hasdo)
    {
        int val = 2;
        if(hasdo)
        {
            val = 3;
        }
        ResRenWuInfo renwuinfo1 = new ResRenWuInfo();
        renwuinfo1.type = 3;
        renwuinfo1.key = 19;
        renwuinfo1.dostate = val;
        DataManager.renwuList.Add(renwuinfo1);
        ResRenWuInfo renwuinfo2 = new ResRenWuInfo();
        renwuinfo2.type = 3;
        renwuinfo2.key = 20;
        renwuinfo2.dostate = val;
        DataManager.renwuList.Add(renwuinfo2);
        ResRenWuInfo renwuinfo3 = new ResRenWuInfo();
        renwuinfo3.type = 3;
        renwuinfo3.key = 21;
        renwuinfo3.dostate = val;
        DataManager.renwuList.Add(renwuinfo3);
        ResRenWuInfo renwuinfo4 = new ResRenWuInfo();
        renwuinfo4.type = 3;
        renwuinfo4.key = 22;
        renwuinfo4.dostate = val;
        DataManager.renwuList.Add(renwuinfo4);
        ResRenWuInfo renwuinfo5 = new ResRenWuInfo();
        renwuinfo5.type = 3;
        renwuinfo5.key = 23;
        renwuinfo5.dostate = val;
        DataManager.renwuList.Add(renwuinfo5);
        ResRenWuInfo renwuinfo6 = new ResRenWuInfo();
        renwuinfo6.type = 3;
        renwuinfo6.key = 24;
        renwuinfo6.dostate = val;
        DataManager.renwuList.Add(renwuinfo6);
    }
}
