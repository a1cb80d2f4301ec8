/*
 * Runs the login scene: it starts data and resource loading, connects to the login server, checks
 * the protocol version and fetches the server list. It then logs in with a saved account, typed
 * credentials, a quick login or an SDK, and finally moves the connection to the chosen game
 * server. Start runs alongside loadMain and loadConfig, and the main scene loads additively, then
 * waits on hasInitNetData. That flag is set by onGameInitProc, which copies GameInitInfo into
 * DataManager once DataManager.hasConfigLoad is true. The flags protocolError, hasLinkToServer and
 * logingOK gate later steps, and the account, password and last server name persist in
 * PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System;
using System.Text;
using talrono.evderex;

public class Login : MonoBehaviour {
	/// <summary>
	/// Table handed to ResLoader.init together with ResDefine.bigResDir; several keys share one
	/// path, e.g. ms, nvpu and tm all map to ms/hit.
	/// </summary>
	public static tempResSet[] tempRes = new tempResSet[]{
		new tempResSet("cards","cards/temp"),
		new tempResSet("cards1","cards1/temp"),
		new tempResSet("cg","cg/CG001"),
		new tempResSet("icon","icon/07"),
		new tempResSet("emo","emo/01"),
		new tempResSet("gg","emo/01"),
		new tempResSet("ms","ms/hit"),
		new tempResSet("nvpu","ms/hit"),
		new tempResSet("tm","ms/hit"),
		new tempResSet("tollgatebg","tollgatebg/BG001"),
	};
	
	public Text versionInfo;
	public UpdateAPK3 update;
	public GameObject normalLoginObj;
	public GameObject quickLoginObj;
	public ServerListWindow serverlist;
	public DuiBai nvpusel;
	public GameObject selLoginType;
	public Text quickServerNamet;
	public Image quickServerHuobaoIMG;
	public Text quickAccount;
	public ServerInfo quickServer;
	public GameObject enterBtnObj;
	public SDKRec sdk;
	public Text gonggao;
	
	public GameObject loginbtn;
	public InputField nameinput;
	public InputField passinput;
	public GameObject registobj;
	public InputField registName;
	public InputField registPass;
	public InputField registPass2;
	public WaitBoolState playerLoginBtn;
	/// <summary>
	/// Set to "normal" after a saved-account login and to "youke" by youkeLogin.
	/// </summary>
	public static string enterType;
	
	/// <summary>
	/// Starts true, so loginToServer refuses to run until resProtoVersion confirms a match; Start
	/// polls this flag before going on.
	/// </summary>
	bool protocolError=true;
	/// <summary>
	/// Set by linkToServer only when the state is CONNECTED; cleared in enterProc when the login
	/// link is closed.
	/// </summary>
	bool hasLinkToServer;
	/// <summary>
	/// Reset at the start of every loginToServer and set only by loginOkProc; enterBtn requires it.
	/// </summary>
	bool logingOK;
	/// <summary>
	/// Set at the end of onGameInitProc; waitInitData polls it before unloading the login scene.
	/// </summary>
	bool hasInitNetData;
	/// <summary>
	/// Makes reqInitInfo act only on its first call.
	/// </summary>
	bool hasLoadMain;
	
	void Awake(){
		logingOK = false;
	}
	
	
	
	// Use this for initialization
	IEnumerator Start(){
		PopWindow.showWaitWindow();
		Application.targetFrameRate = 35;
		DataManager.init();
		ResLoader.init(tempRes,ResDefine.bigResDir);
		// Shows the missing path and queues it for background download; the second argument to add
		// is false unless the substitute path is "abnull".
		ResLoader.onLostRes = (resPath,tempResPath)=>{
			PopWindow.showOKWindow("lost res:" + resPath,null);
			TalkingDataGA.OnEvent1("临时资源:",resPath + "  " + tempResPath);
			if(tempResPath == "abnull"){
				UpdateAPK3.bgdown.add(resPath);
			}else{
				UpdateAPK3.bgdown.add(resPath,false);
			}
		};
		
		// loadConfig runs on FuncTask.self rather than this component, so it is not tied to this
		// object's lifetime.
		StartCoroutine(loadMain());
		FuncTask.self.StartCoroutine(loadConfig());
		
		// Registered before connecting, so the handlers are in place for any message the login
		// server sends.
		Net2.registRecvFunc(eCommand.resgameInit,resGameInit);
		Net2.registRecvFunc(eCommand.resLoginGongGao,recGongGao);
		
		// Start continues whether or not the link succeeded; hasLinkToServer records the outcome.
		yield return linkToServer(UpdateAPK3.codeVersionInfo.loginIP,UpdateAPK3.codeVersionInfo.loginPort);
		 
		Net2.registRecvFunc(eCommand.resProtoVersion,resProtoVersion);
		CommonCMD cmd = new CommonCMD();
		cmd.cmd = 1;
		Net2.sendMSG(eCommand.reqProtoVersion,cmd);
		// Polls once per frame until resProtoVersion clears protocolError; on a mismatch it keeps
		// waiting.
		while(true){
			yield return null;
			if(protocolError == false)
				break;
		}
		
		yield return getServerList();
		// Looks up the name stored by saveSelServer; when a list entry matches, it becomes both
		// the preselected and the current server.
		string savedServerName = loadSelServer();
		PackElement_severSel selserver = serverlist.serverlist.search<PackElement_severSel>((s)=>{
			if(s.getData<ServerInfo>().name == savedServerName)
				return true;
			return false;
		});
		if(selserver != null){
			serverlist.preUseServer1.init(selserver.infoview.info);
			serverlist.setUseServer(selserver.infoview);
		}else{
			selserver = serverlist.serverlist.search<PackElement_severSel>((s)=>{
				if(s.data != null && s.getData<ServerInfo>().name != string.Empty)
					return true;
				return false;
			});
		}
		
		UseAppChild app = new UseAppChild();
		yield return app.loadAppVersionInfo();
		
		
		sdkType usesdktype = app.useSDKType;
		string appchild = UpdateAPK3.codeVersionInfo.appChild;
		
		Debug.Log("sdk:" + usesdktype + " 渠道:" + appchild);
		
		bool isQuDao;
		string acount = loadAcount(out isQuDao);
		// With the self SDK, a missing account opens the login-type view and a saved one logs in
		// directly; any other SDK type goes to thirdLoginBtn in both cases.
		if(acount == string.Empty){
			if(usesdktype == sdkType.self){
				openLoginTypeView();
				PopWindow.hideWaitWindow();
			}else{
				thirdLoginBtn(usesdktype);
			}
		}else{
			if(usesdktype == sdkType.self){
				yield return loginSavedAccount(acount);
			}else{
				thirdLoginBtn(usesdktype);
			}
		}
		
		yield return null;
		
		// Opened one frame after the login branch has been started.
		DataManager.yindaodb = new ClientDB();
		DataManager.yindaodb.openFromABPath("yddata");
	}
	
	/// <summary>
	/// Fills the visible fields from saved values, because loginToServer reads its credentials from
	/// nameinput and passinput.
	/// </summary>
	IEnumerator loginSavedAccount(string acount){
		quickAccount.text = acount;
		nameinput.text = acount;
		passinput.text = loadPass();
		yield return loginToServer();
		enterType = "normal";
		PopWindow.hideWaitWindow();
	}
	
	/// <summary>
	/// Loaded additively, so the login scene stays until waitInitData unloads it; the data wait
	/// then runs on FuncTask.self.
	/// </summary>
	IEnumerator loadMain(){
		ResLoader.LoadTask<UnityEngine.Object> res = ResLoader.LoadOrPeek<UnityEngine.Object>("scene/main");
		yield return res;
		AsyncOperation ao = res.loadSceneAsync(LoadSceneMode.Additive);
		yield return ao;
		FuncTask.self.StartCoroutine(waitInitData());
	}
	 
	public void loginBtn(){
		StartCoroutine(loginBtnProc());
	}
	
	IEnumerator loginBtnProc(){
		PopWindow.showWaitWindow();
		yield return loginToServer();
		normalLoginObj.SetActive(false);
		PopWindow.hideWaitWindow();
	}
	
	/// <summary>
	/// GameConfig.init runs only after the tollgate config asset has been loaded. ChatConfigN.load
	/// is an enumerator whose last Current is the loaded object. hasConfigLoad is what
	/// onGameInitProc waits for.
	/// </summary>
	IEnumerator loadConfig(){
		yield return ResLoader.LoadOrPeek<TextAsset>("config/tollgate");
		DataManager.gameconfig = new GameConfig();
		DataManager.gameconfig.init();
		ConfigExtern.initPageData();
		
		IEnumerator cnt = ChatConfigN.load();
		yield return cnt;
		DataManager.chatConfigNumbers = cnt.Current as ChatConfigN;
		
		DataManager.hasConfigLoad = true;
	}
	
	/// <summary>
	/// Gives the connect a 5 second limit; a timeout and other failure states get different popups,
	/// and only CONNECTED sets hasLinkToServer.
	/// </summary>
	IEnumerator linkToServer(string ip,int port){
		waitConnect re = Net2.linkToServer(ip,port,5f);
		yield return re;
		if(re.state != ConnectState.CONNECTED){
			if(re.state == ConnectState.timeOut){
				PopWindow.showOKWindow("连接超时",null);
			}else{
				PopWindow.showOKWindow("连接错误:" + re.state,()=>{});
			}
		}else{
			hasLinkToServer = true;
		}
	}
	
	/// <summary>
	/// Both oporatype and version must equal the codeVersionInfo values; otherwise the flag stays
	/// true and a version popup is shown.
	/// </summary>
	void resProtoVersion(IRecvMSGData d){
		ProtoVersion pm = Net2.deserMSG<ProtoVersion>(d);
		if(pm.oporatype == UpdateAPK3.codeVersionInfo.protoType && pm.version == UpdateAPK3.codeVersionInfo.protoVersion){
			
			protocolError = false;
		}else{
			protocolError = true;
			Debug.Log("protov:" + pm.oporatype + "," + pm.version);
			PopWindow.showOKWindow("版本错误:" + pm.oporatype + "," + pm.version + "\n请更新到最新版本登录",null);
		}
		
	}
	
	/// <summary>
	/// Blocks UI input while polling serverlist.hasGetData once per frame, then hides the text and
	/// restores input.
	/// </summary>
	IEnumerator getServerList(){
		serverlist.reqData();
		PopTxt pt = PopWindow.showString("获取服务器列表",-1);
		PopWindow.stopUIInput();
		
		while(!serverlist.hasGetData){
			yield return null;
		}
		
		pt.hide();
		PopWindow.startUIInput();
	}
	
	/// <summary>
	/// The qudaoac key takes precedence; isQuDao is true only when that key holds a non-empty
	/// value.
	/// </summary>
	public string loadAcount(out bool isQuDao){
		string ac = PlayerPrefs.GetString("qudaoac", string.Empty);
		if(ac == string.Empty){
			isQuDao = false;
			ac = PlayerPrefs.GetString("acount",string.Empty);
			
			return ac;
		}else{
			isQuDao = true;
			
			return ac;
		}
	}
	
	
	[ContextMenu("delAcount")]
	void delAcount(){
		PlayerPrefs.DeleteKey("acount");
	}
	
	/// <summary>
	/// Writes one key and deletes the other, so loadAcount finds at most one stored account.
	/// </summary>
	public static void saveAcount(string ac,bool isQudao){
		if(isQudao){
			PlayerPrefs.SetString("qudaoac", ac);
			PlayerPrefs.DeleteKey("acount");
		}else{
			PlayerPrefs.SetString("acount", ac);
			PlayerPrefs.DeleteKey("qudaoac");
		}
	}
	
	string loadPass(){
		return PlayerPrefs.GetString("pass",string.Empty);
	}
	
	void savePass(string ps){
		PlayerPrefs.SetString("pass", ps);
	}
	
	string loadSelServer(){
		return PlayerPrefs.GetString("serServerName",String.Empty);
	}
	
	public static void saveSelServer(string name){
		PlayerPrefs.SetString("serServerName",name);
	}
	
	/// <summary>
	/// Updates the quick-login labels and records the chosen server in PlayerPrefs and DataManager.
	/// </summary>
	public void setUseServerView(ServerInfo info){
		if(info != null){
			this.quickServerNamet.text = info.name;
			if(info.isHuobao){
				quickServerHuobaoIMG.enabled = true;
			}else{
				quickServerHuobaoIMG.enabled = false;
			}
		}
		saveSelServer(info.name);
		DataManager.selServerID = info.serverID;
		DataManager.selServerName = info.name;
		sdk.setPlayerInfo(playerDataType.enterGame);
	}
	
	public void serverListBtn(){
		serverlist.show();
	}
	
	/// <summary>
	/// Entering needs both a successful login and a chosen server; normalLoginObj is hidden before
	/// the enter sequence starts.
	/// </summary>
	public void enterBtn(){
		if(logingOK == false){
			
			PopWindow.showOKWindow("未登录",null);
			return;
		}
		if(serverlist.useServer == null){
			PopWindow.showOKWindow("请先选择一个服务器",null);
			return;
		}
		normalLoginObj.SetActive(false);
		StartCoroutine(enterProc());
	}
	
	[ContextMenu("clearSelServerCache")]
	void clearSelServerCache(){
		PlayerPrefs.DeleteKey("serverip");
	}
	
	/// <summary>
	/// Asks the login server to select the server and return a pass. An empty or "error" pass, or
	/// an empty account, stops here. Otherwise it closes the login link, connects to the game
	/// server, sends the pass and calls reqInitInfo with isFristEnter.
	/// </summary>
	IEnumerator enterProc(){
		PopWindow.showWaitWindow();
		WaitNetMSG re = Net2.sendMSG1<ReqSelectServer>(eCommand.reqSelectServer,eCommand.resSelectServer,new ReqSelectServer(){serverID = serverlist.useServer.info.serverID});
		yield return re;
		ResSelectServer res = re.deserRes<ResSelectServer>();
		
		if(res.pass == null || res.pass == string.Empty || DataManager.playerinfo.account == null || DataManager.playerinfo.account == string.Empty || res.pass == "error"){
			PopWindow.showOKWindow("未登录成功",null);
			PopWindow.hideWaitWindow();
			yield break;
		}
		
		// Clearing the flag lets the linkToServer call below report the game-server connection on
		// its own.
		Net2.closeLink();
		hasLinkToServer = false;
		DataManager.playerinfo.tdgAcount = TDGAAccount.SetAccount(DataManager.playerinfo.account);
		DataManager.playerinfo.tdgAcount.SetGameServer(serverlist.useServer.info.name);
		yield return linkToServer(serverlist.useServer.info.serverip,serverlist.useServer.info.serverPort);
		if(hasLinkToServer == false){
			PopWindow.hideWaitWindow();
			yield break;
		}
		
		re = Net2.sendMSG1<ReqGameServerPass>(eCommand.reqGameServerPass,eCommand.resGameServerPass,new ReqGameServerPass(){pass = res.pass});
		yield return re;
		ResGameServerPass r = re.deserRes<ResGameServerPass>();
		
		DataManager.playerinfo.tdgAcount.SetGameServer(serverlist.useServer.info.name);
		reqInitInfo(r.isFristEnter);
	}
	
	/// <summary>
	/// Sends whatever nameinput and passinput hold; logingOK stays false unless onRecvLogin reaches
	/// loginOkProc.
	/// </summary>
	public IEnumerator loginToServer(){
		logingOK = false;
		if(protocolError == true){
			PopWindow.showOKWindow("协议错误",null);
			yield break;
		}
		if(hasLinkToServer == false){
			PopWindow.showOKWindow("没有连接到登录服务器",null);
			yield break;
		}
		
		WaitNetMSG re = LoginMSG.sendLogin(nameinput.text,passinput.text);
		yield return re;
		ResLogin recv = re.deserRes<ResLogin>();
		
		yield return onRecvLogin(recv);
		selLoginType.SetActive(false);
	}
	
	/// <summary>
	/// "quick" replaces the credentials with the server's values and calls loginToServer again, so
	/// a quick login ends in a second ordinary login request.
	/// </summary>
	IEnumerator onRecvLogin(ResLogin cmd){
		switch(cmd.errorInfo){
			case "OK":
				loginOkProc(nameinput.text, false);
				break;
			case "registUserInfo":
				selLoginType.SetActive(true);
				
				PopWindow.hideWaitWindow();
				PopWindow.showOKWindow("账号错误",null);
				break;
			case "quick":
				nameinput.text = cmd.name;
				passinput.text = cmd.password;
				quickAccount.text = cmd.name;
				
				yield return loginToServer();
				break;
			default:
				normalLoginObj.SetActive(true);
				PopWindow.hideWaitWindow();
				PopWindow.showOKWindow("登录错误:" + cmd.errorInfo,()=>{});
				break;
		}
		
		
	}
	
	/// <summary>
	/// Moves the bg/yk child to (0,-101) and hides bg/d3.
	/// </summary>
	void openLoginTypeView(){
		selLoginType.SetActive(true);
		((RectTransform)selLoginType.transform.Find("bg/yk")).anchoredPosition = new Vector2(0f,-101f);
		selLoginType.transform.Find("bg/d3").gameObject.SetActive(false);
	}
	
	public void btnHideLoginType(){
		openLoginTypeView();
	}
	
	public void openLoginTypeBtn(){
		StartCoroutine(relogin());
	}
	
	/// <summary>
	/// Reloads the app version info to choose between the local login-type view and the SDK account
	/// switch.
	/// </summary>
	IEnumerator relogin(){
		UseAppChild app = new UseAppChild();
		yield return app.loadAppVersionInfo();
		sdkType usesdktype = app.useSDKType;
		if(usesdktype == sdkType.self){
			openLoginTypeView();
		}else{
			sdk.switchAccount();
		}
	}
	
	public void youkeLogin(){
		enterType = "youke";
		StartCoroutine(youkeLoginProc());
	}
	/// <summary>
	/// Sends QuickLogin with an empty command and waits for a LOGIN reply, which is handled exactly
	/// like a normal login.
	/// </summary>
	IEnumerator youkeLoginProc(){
		PopWindow.showWaitWindow();
		
		WaitNetMSG re = Net2.sendMSG1<CommonCMD>(eCommand.QuickLogin,eCommand.LOGIN,new CommonCMD());
		yield return re;
		ResLogin recv = re.deserRes<ResLogin>();
		
		yield return onRecvLogin(recv);
		PopWindow.hideWaitWindow();
	}
	
	/// <summary>
	/// Checks run in order: login link, matching passwords, then name and password length within 4
	/// to 16 inclusive; e.g. a 3-character name is rejected and a 16-character one accepted.
	/// </summary>
	public void registBtn(){
		if(hasLinkToServer == false){
			PopWindow.showOKWindow("请选择一个开通的服务器",null);
			return;
		}
		if(registPass.text != registPass2.text){
			PopWindow.showOKWindow("两次输入密码不一致",null);
			return;
		}
		if(registName.text.Length < 4 || registName.text.Length > 16){
			PopWindow.showOKWindow("账号长度至少4位,最多16位",null);
			return;
		}
		if(registPass.text.Length < 4 || registPass.text.Length > 16){
			PopWindow.showOKWindow("密码长度至少4位,最多16位",null);
			return;
		}
		
		StartCoroutine(registProc());
	}
	
	/// <summary>
	/// On "OK" it saves the new credentials as a non-qudao account and logs in with them; any other
	/// attachInfo reopens the registration panel.
	/// </summary>
	IEnumerator registProc(){
		PopWindow.showWaitWindow();
		Account a = new Account();
		a.name = registName.text;
		a.password = registPass.text;
		
		WaitNetMSG re = Net2.sendMSG1<Account>(eCommand.REGISTER,eCommand.REGISTER,a);
		yield return re;
		CommonCMD res = re.deserRes<CommonCMD>();
		
		if(res.attachInfo == "OK"){
			quickAccount.text = registName.text;
			nameinput.text = registName.text;
			passinput.text = registPass.text;
			saveAcount(nameinput.text,false);
			savePass(passinput.text);
			yield return loginToServer();
			PopWindow.showOKWindow("注册成功",()=>{registobj.SetActive(false);});
		}else{
			registobj.SetActive(true);
			PopWindow.showOKWindow("注册错误:" + res.attachInfo,()=>{});
		}
		PopWindow.hideWaitWindow();
	}
	
	/// <summary>
	/// Calls enterBtn only when the registration panel is already hidden.
	/// </summary>
	void registOKProc(){
		Debug.Log("regist ok");
		if(registobj.activeSelf == false){
			enterBtn();
		}else{
			//通做完新手引导，然后再进入游戏
			
		}
	}
	
	public void openRegist(){
		registobj.SetActive(true);
		normalLoginObj.SetActive(false);
	}
	
	public void closeRegist(){
		registobj.SetActive(false);
		normalLoginObj.SetActive(true);
	}
	
	public void closeNormal(){
		normalLoginObj.SetActive(false);
	}
	
	public void switchAcountBtn(){
		normalLoginObj.SetActive(true);
	}
	
	
	public void closeObjBtn(GameObject obj){
		obj.SetActive(false);
	}
	
	public void openObjBtn(GameObject obj){
		obj.SetActive(true);
	}
	
	/// <summary>
	/// PlayerPrefs receives nameinput.text, while ac goes to the label and to
	/// DataManager.playerinfo.account, which is created if absent.
	/// </summary>
	public void loginOkProc(string ac, bool isQuDao){
		logingOK = true;
		saveAcount(nameinput.text,isQuDao);
		savePass(passinput.text);
		quickAccount.text = ac;
		selLoginType.gameObject.SetActive(false);
		if(DataManager.playerinfo == null)
			DataManager.playerinfo = new PlayerInfo();
		DataManager.playerinfo.account = ac;
	}
	
	void resGameInit(IRecvMSGData buff){
		GameInitInfo cmd = Net2.deserMSG<GameInitInfo>(buff);
		FuncTask.self.StartCoroutine(onGameInitProc(cmd));
	}
	
	/// <summary>
	/// Waits for DataManager.hasConfigLoad, since the pack loop below looks up commodity configs.
	/// </summary>
	IEnumerator onGameInitProc(GameInitInfo init){
		while(DataManager.hasConfigLoad == false){
			yield return null;
		}
		if(DataManager.playerinfo == null)
			DataManager.playerinfo = new PlayerInfo();
		DataManager.playerinfo.init(init.playerinfo);
		
		
		// More than 3 keys in any role list is logged, and processing continues.
		if(init.fightRolekeys.Count > 3 || init.maoXianRoleKeys.Count > 3 || init.defenceRoleKeys.Count > 3){
			Debug.LogError("fightRoleNumberError:" + init.fightRolekeys.Count);
		}
		
		DataManager.zhuangbeiData = new ZhuangbeiData();
		DataManager.zhuangbeiData.init(init.zhuangbeiDataNan,init.zhuangbeiDataNv);
		DataManager.mypack = new Dictionary<int, MyPackData>();
		// Repeated commodityKey entries are summed into one; e.g. key 5 with 2 and then 3 gives
		// one entry of 5. A KeyNotFoundException from the config lookup logs the key and skips
		// that entry.
		foreach (var c in init.pack.commoditys){
			try {
				MyPackData oldValue;
				if (DataManager.mypack.TryGetValue(c.commodityKey, out oldValue))
		        {
		                 oldValue.commodityNumber += c.number;
		        }
		        else {
		        	DataManager.mypack.Add(c.commodityKey,new MyPackData(c.number,commodityConfigLoader.GetConfig(c.commodityKey,true)));
		        }
			} catch (KeyNotFoundException) {
				Debug.LogError("商品id不存在："+c.commodityKey);
			} catch (ArgumentException e){
				if(e.Message.Contains("same key")){
					Debug.LogError("重复的商品："+c.commodityKey);
				}else{
					Debug.LogError("pack error："+e.Message);
				}
			}
		}
		
		DataManager.myroles = new Dictionary<int, RoleInfo>();
		// Two passes are needed because xieZhanRoleKey can name a role later in the list; -1 means
		// no partner.
		foreach (var mine in init.rolelist.rolelist){
			RoleInfo role = new RoleInfo(mine);
			DataManager.myroles.Add(mine.key,role);
		}
		foreach (var u in init.rolelist.rolelist){
			if(u.xieZhanRoleKey != -1){
				RoleInfo otherRole = DataManager.myroles[u.xieZhanRoleKey];
				otherRole.isInXieZhan = true;
				DataManager.myroles[u.key].xiezhanRole = otherRole;
			}
		}
		
		DataManager.fightConfigRoleMaoXian = new List<int>();
		DataManager.fightConfigRoleJinGong = new List<int>();
		DataManager.fightConfigRoleFangShow = new List<int>();
		
		// A key of -1 marks an empty slot and is skipped; each kept key is added to the list and
		// marked as fighting.
		for(int i = 0 ; i < init.maoXianRoleKeys.Count ; ++ i){
			if(init.maoXianRoleKeys[i] != -1){
				DataManager.fightConfigRoleMaoXian.Add(init.maoXianRoleKeys[i]);
				DataManager.setRoleFightState(init.maoXianRoleKeys[i],true);
			}
		}
		
		for(int i = 0 ; i < init.fightRolekeys.Count ; ++ i){
			if(init.fightRolekeys[i] != -1){
				DataManager.fightConfigRoleJinGong.Add(init.fightRolekeys[i]);
				DataManager.setRoleFightState(init.fightRolekeys[i],true);
			}
		}
		
		for(int i = 0 ; i < init.defenceRoleKeys.Count ; ++ i){
			if(init.defenceRoleKeys[i] != -1){
				DataManager.fightConfigRoleFangShow.Add(init.defenceRoleKeys[i]);
				DataManager.setRoleFightState(init.defenceRoleKeys[i],true);
			}
		}
		
		DataManager.fightLevel = init.duanwei;
		DataManager.fightLevelScore = init.duanweiScore;
		DataManager._yindaoStep = init.yindaoStep;
		Debug.Log("ydStep:" + DataManager.yindaoStep);
		
		DataManager.oneDoTimes = init.onceTimes;
		DataManager.tenDoTimes = init.tenceTimes;
		DataManager.useNvPu = init.selNvPu;
		DataManager.renwuList = init.renWuList;
		DataManager.undoChengJiuList = new HashSet<int>();
		foreach (var item in DataManager.renwuList) {
			// Only items with type 3 and dostate 1 go into undoChengJiuList.
			if(item.type==3 && item.dostate==1){
				DataManager.undoChengJiuList.Add(item.key);
			}
		}
		
		// Both sets are replaced only when the server sends a non-empty list; unLightBtnList keeps
		// only four eHuoDongBtn values.
		if(init.undoYinDaoList != null && init.undoYinDaoList.Count > 0){
			DataManager.undoYinDaoList = new HashSet<int>();
			foreach (var item in init.undoYinDaoList){
				DataManager.undoYinDaoList.Add(item);
			}
		}
		if (init.unLightBtnList!=null && init.unLightBtnList.Count>0) {
			DataManager.unLightBtnList=new HashSet<int>();
			foreach (var item in init.unLightBtnList) {
				if (item==(int)eHuoDongBtn.Eft_IntensiveStrike || item==(int)eHuoDongBtn.BlossomingGreen || item==(int)eHuoDongBtn.BaiYeWater || item==(int)eHuoDongBtn.SignIn) {
					DataManager.unLightBtnList.Add(item);
				}
			}
		}
		
		DataManager.qianDaoList = new HashSet<int>();
		if(init.qiandaoDates != null && init.qiandaoDates.Count > 0){
			foreach (var it in init.qiandaoDates){
				DataManager.qianDaoList.Add(it);
			}
		}
		
		DataManager.baoXiangLingquState = new bool[3];
		// Copies the first three states, so qiandaoBaoXiangStates must hold at least three.
		for(int i = 0 ; i < 3 ; ++ i){
			DataManager.baoXiangLingquState[i] = init.qiandaoBaoXiangStates[i];
		}
		
		DataManager.vipInfo = init.vipinfo;
		Net2.registRecvFunc(eCommand.resVipLost,DataManager.onLostVip);
		DataManager.loginDate = DateTime.Now;
		
		DataManager.scHasBuyTimes = new Dictionary<int, int>();
		foreach (var item in init.SCbuyTimes){
			// Stores remaining buys as the maximum minus v2; e.g. a maximum of 5 with v2 of 2
			// stores 3.
			DataManager.scHasBuyTimes.Add(item.v1,FuFeiMSG.GetmaxBuyTimes(item.v1) - item.v2);
		}
		
		DataManager.isFirstCZ = init.firstCZ.ToArray();
		DataManager.isLingquHuodongOne = init.isLingQuHuoDongOne;
		DataManager.isLingquHuodongTwo = init.isLingQuHuoDongTwo;
		DataManager.canBuyHuodong = init.isBuyTodayHuoDong.ToArray();
		
		DataManager.hasFirstCZ = init.hasDoFristCZ;
		DataManager.tadayHasShare = init.tadayHasShare;
		DataManager.shareTimes = init.sharetimes;
		DataManager.ChouKaRemainSecond = init.choukaRemainSeconds;
		// Stamps the whole-second Time.time at which the countdown value arrived.
		DataManager.ChouKaRemainSecondSetTime = (int)Time.time;
		
		DataManager.opendTollgateIndex = init.openedTollgateIndex;
		// The refresh point is today at 05:15 local time; logging in at 04:00 sets
		// needRefreshOpenTollgate true, at 06:00 false.
		DataManager.tollgateRefreshTime = new DateTime(DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day,5,15,0);
		if(DateTime.Now < DataManager.tollgateRefreshTime){
			DataManager.needRefreshOpenTollgate = true;
		}else{
			DataManager.needRefreshOpenTollgate = false;
		}
		
		// One state array per page, taken from that page's states list.
		DataManager.pageAwardHasLingqu = new bool[init.pageAwards.Count][];
		for(int i = 0 ; i < init.pageAwards.Count ; ++ i){
			TollgatePageAward pageSer = init.pageAwards[i];
			for(int j = 0; j < pageSer.states.Count; j ++)
			{
				DataManager.pageAwardHasLingqu[i] = pageSer.states.ToArray();

			}
		}
		
		//start sync tollgate
		bool tollgateSync = true;
		DataManager.desTollgateIndex = init.tollgateIndex;
		Debug.Log("des tollgate index:" + init.tollgateIndex);
		// For a non-zero index, the local unlock state must have index+1 unlocked and index-1 not
		// unlocked. Any mismatch starts SyncTollgateUnlock.
		if(init.tollgateIndex != 0){
			if(TollgateMGR.loadUnlock(init.tollgateIndex +1) != UnlockState.hasUnlock){
				tollgateSync = false;
				Debug.Log("不同步1");
				FuncTask.self.StartCoroutine(SyncTollgateUnlock());
			}else if(TollgateMGR.loadUnlock(init.tollgateIndex-1) == UnlockState.hasUnlock){
				tollgateSync = false;
				Debug.Log("不同步2");
				FuncTask.self.StartCoroutine(SyncTollgateUnlock());
			}else if(TollgateMGR.loadUnlock(init.tollgateIndex) != UnlockState.hasUnlock){
				tollgateSync = false;
				Debug.Log("不同步3");
				FuncTask.self.StartCoroutine(SyncTollgateUnlock());
			}
		}
		// Applies to every index including 0: the server's index itself must be unlocked locally,
		// or a sync starts.
		if(TollgateMGR.loadUnlock(init.tollgateIndex) != UnlockState.hasUnlock){
			tollgateSync = false;
			Debug.Log("不同步3");
			FuncTask.self.StartCoroutine(SyncTollgateUnlock());
		}
		//end sync tollgate
		hasInitNetData = true;
		Debug.Log("has init net data");
		string area = string.Empty;
		string gonghui = string.Empty;
		if(serverlist.useServer != null){
			area = serverlist.useServer.name;
		}
		sdk.setPlayerInfo(playerDataType.enterGame);
	}
	
	/// <summary>
	/// Requests tollgate info and passes the reply to LoginMSG.syncTollgateInfo.
	/// </summary>
	public static IEnumerator SyncTollgateUnlock(){
		WaitNetMSG waitmsg = Net2.sendMSG1<CommonCMD>(eCommand.reqTollgateInfo,eCommand.resTollgateInfo,new CommonCMD());
		yield return waitmsg;
		ResTollgateInfo info = waitmsg.deserRes<ResTollgateInfo>();
		LoginMSG.syncTollgateInfo(info);
	}
	
	/// <summary>
	/// Runs after the main scene is loaded; once the net data is in, it unloads the "login" scene
	/// and unused assets before setting hasInitEnd.
	/// </summary>
	IEnumerator waitInitData(){
		while(!hasInitNetData){
			yield return null;
		}
		Scene s = SceneManager.GetSceneByName("login");
		SceneManager.UnloadScene(s);
		Resources.UnloadUnusedAssets();
		
		DataManager.hasInitEnd = true;
	}
	
	public void thirdLoginBtn(sdkType usesdk){
		sdk.LoginORinitSDK();
	}
	
	/// <summary>
	/// An empty notice is ignored; otherwise the text is set and the "gongao" child is shown.
	/// </summary>
	void recGongGao(IRecvMSGData d){
		CommonCMD sc = Net2.deserMSG<CommonCMD>(d);
		if(sc.attachInfo == null || sc.attachInfo == string.Empty){
			return;
		}
		gonggao.text = sc.attachInfo;
		transform.FindChild("gongao").gameObject.SetActive(true);
	}
	
	public static void startInitGame(){
		Debug.Log("引导end");
		PopWindow.showWaitWindow();
	}
	
	public void btnShar(){
		SDKRec.share();
	}
    
    /// <summary>
    /// On a first entry it hides the login view and shows nvpusel, whose callback creates a player
    /// with a random name. Each number in that name comes from Random.Range(1,999999), i.e. 1 to
    /// 999998, e.g. "a123b4567". Otherwise it requests init data, which arrives through
    /// resGameInit.
    /// </summary>
    public void reqInitInfo(bool isfirst){
        if(!hasLoadMain){
			hasLoadMain = true;
			if(isfirst){
				//没有创建角色
				Debug.Log("第一次登录");
				PopWindow.hideWaitWindow();
				transform.Find("login").gameObject.SetActive(false);
				nvpusel.show(()=>{
					LoginMSG.createPlayer("a"+UnityEngine.Random.Range(1,999999) + "b" + UnityEngine.Random.Range(1,999999),"01","yinv");
				});
				// Dialogue index 6 triggers the "doudong" animation.
				nvpusel.onDuiBai = (index)=>{
					if(index == 6)
						nvpusel.GetComponent<Animator>().Play("doudong");
				};
			}else{
				LoginMSG.reqGameInitData();
			}
		}
    }
}
