/*
 * Connects the game to several Android channel SDKs chosen by the sdkType passed to init, calling
 * static Java methods for login, payment, account switching, exit and player-info reporting.
 * Public handlers such as InitRe, LoginRe, PayRe and ShareRe receive result strings, and a string
 * whose first two characters are "ok" means success. After a successful channel login, a coroutine
 * run on FuncTask.self sends the channel's fields to the game server through Net2 and reports the
 * outcome through onLoginOK or onError. init must run first, because it sets useSdkType and, for
 * u8jh and caohua, the androidClass used by the later calls. reStartGame clears game state and
 * reloads the login scene, and two small Base64 and UTF-8 helpers follow.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Text;
using System.Net;
using System.IO;
using System.Xml;
using talrono.evderex;
using UnityEngine.SceneManagement;

public class SDKRec:MonoBehaviour
{
	/// <summary>
	/// Java class whose static methods are called; init assigns it for u8jh and caohua, and
	/// LoginORinitSDK assigns it for huawei, uc and u8.
	/// </summary>
	AndroidJavaClass androidClass;

	public sdkType useSdkType;

	/// <summary>
	/// Callback saved by pay and invoked by PayRe with the raw result string.
	/// </summary>
	Action<string> payre;
	public Action<string> onError;
	public Action<string> onLoginOK;

	/// <summary>
	/// True from pay until PayRe runs or the focus check in OnApplicationFocus gives up on the
	/// payment.
	/// </summary>
	bool isPaying = false;

	public bool hasSDKInit=false;

	/// <summary>
	/// DontDestroyOnLoad keeps this object alive across scene loads, so only the explicit Destroy
	/// in reStartGame removes it.
	/// </summary>
	public void init(sdkType t)
	{
		GameObject.DontDestroyOnLoad(gameObject);
		useSdkType =t;
		if (t == sdkType.u8jh)
		{
			
			androidClass = new AndroidJavaClass("com.jj.tt.u8jh.sdkMGR");
		}
		else if(t == sdkType.caohua)
		{
			androidClass = new AndroidJavaClass("com.jj.tt.u8jh.sdkMGR");
		}
	}

	/// <summary>
	/// Substring(0,2) needs at least two characters, and a shorter string throws
	/// ArgumentOutOfRangeException; failures hide the wait window whichever error path runs.
	/// </summary>
	public void InitRe(string str)
	{
		if (str.Substring(0,2) == "ok")
		{
			hasSDKInit = true;
		}
		else
		{
			if (useSdkType == sdkType.huawei)
			{
				huaWeiErrorProc(str);
			}
			else
			{
				onError("init SDK error:" + str);
			}
			
			PopWindow.hideWaitWindow();
		}
	}

	
	/// <summary>
	/// For huawei, uc and u8 this only creates the class and calls init, and login follows later
	/// through that SDK. For u8jh and caohua it calls login on the class created in init, and yijie
	/// gets LoginReYijie as its callback.
	/// </summary>
	public void LoginORinitSDK()
	{
		
		switch(useSdkType)
		{
		case sdkType.yijie:
			yijieSDK.login( LoginReYijie );
			break;
		case sdkType.huawei:
			androidClass = new AndroidJavaClass("com.jj.tt.huawei.sdkMGR");
			androidClass.CallStatic( "init" );
			break;	
		case sdkType.uc:
			androidClass = new AndroidJavaClass("com.jj.tt.uc.sdkMGR");
			androidClass.CallStatic( "init" );		
			break;
		case sdkType.u8:	
			androidClass = new AndroidJavaClass("com.jj.tt.u8.sdkMGR");
			androidClass.CallStatic( "init" , "YOUR_U8_APP_ID" , "YOUR_U8_APP_KEY" );		
			break;
		case sdkType.u8jh:	
				androidClass.CallStatic( "login" );
			break;
		case sdkType.caohua:
				androidClass.CallStatic( "login" );
			break;
		default:
			onError( "not find sdk:" + useSdkType.ToString() );
			return;
		}		
	}
	/// <summary>
	/// u8jh and caohua use the same Java method; any type other than these two and yijie reports an
	/// error.
	/// </summary>
	public void switchAccount()
	{
		if (useSdkType == sdkType.u8jh)
		{
			androidClass.CallStatic("loginSwichAcount");
		}
		else if (useSdkType == sdkType.yijie)
		{
			yijieSDK.logoutProc();
		}
		else if (useSdkType == sdkType.caohua)
		{
			androidClass.CallStatic("loginSwichAcount");

		}
		else
		{
			onError("切换账号错误了");
		}
	}

	/// <summary>
	/// For u8jh this does something only when the version info's appChild is "uc"; other SDK types
	/// do nothing.
	/// </summary>
	public  void loginout()
	{
		if (useSdkType == sdkType.u8jh)
		{
			if (UpdateAPK3.codeVersionInfo != null && UpdateAPK3.codeVersionInfo.appChild == "uc")
			{
				switchAccount();
			}
		}
		else if (useSdkType == sdkType.yijie)
		{
			yijieSDK.logoutProc();
		}
		else if (useSdkType == sdkType.caohua)
		{
			switchAccount();

		}
	}

	/// <summary>
	/// reStartGame runs before the check, and the coroutine is started on FuncTask.self because a
	/// coroutine owned by this component would stop when reStartGame destroys the SDKRec object.
	/// </summary>
	public void LoginRe(string str)
	{
		if (str.Substring(0, 2) == "ok")
		{
			reStartGame();
			switch (useSdkType)
			{
			case sdkType.huawei:
				FuncTask.self.StartCoroutine(LoginToServerCheckHuawei(str));
				break;
			case sdkType.uc:
				FuncTask.self.StartCoroutine(LoginToServerCheckUC(str));
				break;
			case sdkType.u8:
				FuncTask.self.StartCoroutine(LoginToServerCheckU8(str));
				break;
			case sdkType.u8jh:
				FuncTask.self.StartCoroutine(LoginToServerCheckU8JH(str));
				break;
			case sdkType.caohua:
				FuncTask.self.StartCoroutine(LoginToServerCheckCaoHua(str));
				break;
			default:
				onError("no login check def");
				break;
			}
		}
		else
		{
			if (useSdkType == sdkType.huawei)
			{
				huaWeiErrorProc(str);
			}
			else
			{
				// The error message is suppressed in two cases: no version info and a string
				// containing '5' (for example "err5"), or appChild equal to "tencent". Every other
				// failure calls onError.
				if (!((UpdateAPK3.codeVersionInfo == null) && (str != null) && (str.Contains("5"))))
				{
					if (UpdateAPK3.codeVersionInfo == null || UpdateAPK3.codeVersionInfo.appChild != "tencent")
					{
						onError("渠道登录错误:" + str);
					}
				}
			}
			PopWindow.hideWaitWindow();
		}

	}

	/// <summary>
	/// Success is signalled by a non-null user rather than by an "ok" prefix.
	/// </summary>
	public void LoginReYijie(SFOnlineUser user,string err)
	{
		
		if (user != null)
		{
			FuncTask.self.StartCoroutine(LoginToServerCheckYiJie(user));
		}
		else
		{
			onError("渠道登录错误:" + err);
		}
	}

	/// <summary>
	/// Only yijie, u8jh and caohua start a payment. yijie receives price*100, so a price of 6 is
	/// passed as 600.
	/// </summary>
	public void pay(int price,string commodityId,string name,string attachinfo,Action<string> re)
	{
		payre = re;
		isPaying = true;
		// Ticks as text serve as the order number for caohua.
		string curOrder = System.DateTime.Now.Ticks.ToString();

		if (useSdkType == sdkType.yijie)
		{
			yijieSDK.payProc(price * 100, name, re);
		}
		else if (useSdkType == sdkType.u8jh)
		{
			androidClass.CallStatic("pay", price, commodityId.ToString(), name, attachinfo);
		}
		else if (useSdkType == sdkType.caohua)
		{
			androidClass.CallStatic("pay", curOrder, price, commodityId.ToString(), name, commodityId);
		}else
		{
			onError("no sdk pay");
		}

		// The id joins a random int, the text of a random float and another random int, so 4521,
		// 37.25 and 88 give "452137.2588". A second pay before PayRe replaces the id that PayRe
		// will report.
		tempOrderID = UnityEngine.Random.Range(1, 99999).ToString() + UnityEngine.Random.Range(1f, 100f).ToString() + UnityEngine.Random.Range(2, 10000);//防止重复订单号		
		TDGAVirtualCurrency.OnChargeRequest(tempOrderID, name, price, "元", 0, string.Empty);

	}
	string tempOrderID;
	/// <summary>
	/// Clearing isPaying first stops the delayed focus check from showing the failure window. Both
	/// branches pass str on and report the saved tempOrderID as charged.
	/// </summary>
	public void PayRe(string str)
	{
		isPaying = false;
		

		
		if (useSdkType == sdkType.u8jh)
		{
			if(payre != null)
			{
				payre(str);
			}
			TDGAVirtualCurrency.OnChargeSuccess(tempOrderID);

		}else {
			if (payre != null)
			{
				payre(str);
			}
			TDGAVirtualCurrency.OnChargeSuccess(tempOrderID);

		}
	}

	/// <summary>
	/// Same routing as the other failure handlers: huawei strings are decoded by huaWeiErrorProc,
	/// and every other type gets a prefixed onError.
	/// </summary>
	public void UnkownError(string str)
	{
		if (useSdkType == sdkType.huawei)
		{
			huaWeiErrorProc(str);
		}
		else
		{
			onError( "unkown SDK error:" + str );
		}
		
		PopWindow.hideWaitWindow()
				;
	}

	/// <summary>
	/// Codes 3, 7 and 9 are ignored silently, and code 8 repeats LoginORinitSDK. Any code not
	/// listed, including a missing one, reports the full string.
	/// </summary>
	void huaWeiErrorProc(string str)
	{
		string err = strEX.getNameValue(str, "error:");
		if (err == "3")
		{
		}else if (err == "7")
		{
		}else if (err == "9")
		{
		}else if (err == "2")
		{
			onError("关联不上游戏中心啦，主人请重启并登录启华为游戏中心");
		}
		else if (err == "8")
		{
			LoginORinitSDK();
		}
		else if (err == "10")
		{
			onError( "init SDK error: 无法拉起游戏中心" );
		}
		else
		{
			onError("init SDK error:" + str);
		}

	}

	/// <summary>
	/// Yielding the WaitNetMSG suspends until the paired response command arrives, and deserRes
	/// then reads it. On failure the message appends the bool result, which is always False there.
	/// </summary>
	IEnumerator LoginToServerCheckHuawei(string str)
	{
		string ts = strEX.getNameValue(str, "ts:");
		string playerID = strEX.getNameValue(str, "playerId:");
		string gamesin = strEX.getNameValue(str, "gameAuthSign:");
		string name = strEX.getNameValue(str, "displayName:");
			
		
		ReqHuaWeiLogin lcheck = new ReqHuaWeiLogin();
		lcheck.gameAuthSign = gamesin;
		lcheck.playerId = playerID;
		lcheck.ts = ts;

		WaitNetMSG re = Net2.sendMSG1<ReqHuaWeiLogin>(eCommand.reqHuaWeiLogin, eCommand.resHuaWeiLogin, lcheck);
		yield return re;
		ResHuaWeiLogin res = re.deserRes<ResHuaWeiLogin>();
		if (res.result)
		{
			onLoginOK(name);
		}else
		{
			onError("登录到服务器失败" + res.result);
		}
	}

	/// <summary>
	/// Only the sid is sent, success means err_code 0, and the player is shown a fixed display
	/// name.
	/// </summary>
	IEnumerator LoginToServerCheckUC(string str)
	{
		string sid = strEX.getNameValue(str, "sid:");
		string disName = strEX.getNameValue(str, "displayName:");

		CommonCMD lcheck = new CommonCMD();
		lcheck.attachInfo = sid;



		WaitNetMSG re = Net2.sendMSG1<CommonCMD>(eCommand.reqUCLogin, eCommand.resUCLogin, lcheck );
		yield return re;
		CommonCMD res = re.deserRes<CommonCMD>();
		if (res.err_code == 0)
		{
			onLoginOK("UC账号");
		}
		else
		{
			onError("登录到服务器失败:" + res.attachInfo);
		}

	}

	/// <summary>
	/// The channel's user name is preferred, and the server's account field is used when that name
	/// is null or empty.
	/// </summary>
	IEnumerator LoginToServerCheckYiJie(SFOnlineUser user)
	{
		ReqYiJieSDKLogin lcheck = new ReqYiJieSDKLogin();
		lcheck.appID = user.getProductCode();
		lcheck.qudaoID = user.getChannelId();
		lcheck.userID = user.getChannelUserId();
		lcheck.sessionID = user.getToken();

		WaitNetMSG re = Net2.sendMSG1<ReqYiJieSDKLogin>(eCommand.reqYiJieSDKLogin, eCommand.resYiJieSDKLogin, lcheck);
		yield return re;
		ResYiJieSDKLogin res = re.deserRes<ResYiJieSDKLogin>();
		if (res.loginRe != null && res.loginRe == "ok")
		{


			string yinme = user.getUserName();
			if (yinme == null || yinme == string.Empty)
			{
				yinme = res.account;
			}

			onLoginOK(yinme);
		}
		else
		{
			onError("登录到服务器失败:" + res.loginRe);
		}

	}
	/// <summary>
	/// Sends id, name and token and treats the result text "ok" as success; the display name comes
	/// from the SDK string, not from the server.
	/// </summary>
	IEnumerator LoginToServerCheckU8(string str)
	{
		string sid = strEX.getNameValue(str, "id:");
		string disName = strEX.getNameValue(str, "name:");
		string token = strEX.getNameValue(str, "token:");
		
		ReqU8SDKLogin req = new ReqU8SDKLogin();
		req.id = sid;
		req.name = disName;
		req.token = token;

		WaitNetMSG netre = Net2.sendMSG1<ReqU8SDKLogin>(eCommand.reqU8SDKLogin, eCommand.resU8SDKLogin, req);
		yield return netre;
		ResU8SDKLogin re = netre.deserRes<ResU8SDKLogin>();

		if (re.result == "ok")
		{
			onLoginOK(disName);
		}
		else
		{
			onError("登录到服务器失败:" + re.result);
		}
	}
	/// <summary>
	/// Same request, commands and success test as LoginToServerCheckU8.
	/// </summary>
	IEnumerator LoginToServerCheckU8JH(string u8re)
	{
		string sid = strEX.getNameValue(u8re, "id:");
		string disName = strEX.getNameValue(u8re, "name:");
		string token = strEX.getNameValue(u8re, "token:");

		ReqU8SDKLogin req = new ReqU8SDKLogin();
		req.id = sid;
		req.name = disName;
		req.token = token;

		WaitNetMSG netre = Net2.sendMSG1<ReqU8SDKLogin>(eCommand.reqU8SDKLogin, eCommand.resU8SDKLogin, req);
		yield return netre;
		ResU8SDKLogin re = netre.deserRes<ResU8SDKLogin>();

		if (re.result == "ok")
		{
			onLoginOK(disName);
		}
		else
		{
			onError("登录到服务器失败:" + re.result);
		}
	}
	/// <summary>
	/// Reuses the U8 request and response types, but with the caohua command pair and with the
	/// userId and userName keys.
	/// </summary>
	IEnumerator LoginToServerCheckCaoHua(string u8re)
	{
		string uid = strEX.getNameValue(u8re, "userId:");
		string uName = strEX.getNameValue(u8re, "userName:");
		string token = strEX.getNameValue(u8re, "token:");

		ReqU8SDKLogin req = new ReqU8SDKLogin();
		req.id = uid;
		req.name = uName;
		req.token = token;

		WaitNetMSG netre = Net2.sendMSG1<ReqU8SDKLogin>(eCommand.reqCaoHuaLogin, eCommand.resCaoHuaLogin, req);
		yield return netre;
		ResU8SDKLogin re = netre.deserRes<ResU8SDKLogin>();
		if (re.result == "ok")
		{
			onLoginOK(uName);
		}
		else
		{
			onError("登录到服务器失败:" + re.result);
		}
	}

	/// <summary>
	/// The logout message is sent without waiting for any reply.
	/// </summary>
	void OnApplicationQuit()
	{
		TalkingDataGA.OnEnd();
		

		//退出游戏
		Net2.sendMSG<CommonCMD>(eCommand.logout, new CommonCMD());

		Debug.Log("退出游戏");

		
	}

	/// <summary>
	/// The check runs only when focus returns while a payment is pending. isPaying is tested again
	/// inside the delayed task because PayRe may arrive during the delay, and then no failure is
	/// shown.
	/// </summary>
	void OnApplicationFocus(bool focus)
	{
		if (focus && isPaying)//处理支付失败
		{
			FuncTask.doOnceAfter(2, () =>
			 {
				 if (isPaying)
				 {
					 isPaying = false;
					 PopWindow.hideWaitWindow();
					 PopWindow.showOKWindow("支付失败");
				 }
			 });
		}
	}

	/// <summary>
	/// Returns true only when the Java exit call succeeded for u8jh or caohua. yijie runs its exit
	/// handling and still returns false, as do all other types and any caught exception.
	/// </summary>
	public bool tryExitGame()
	{
		if(useSdkType ==sdkType.yijie )
		{
			yijieSDK.exitProc();
			return false;
		}else if (useSdkType == sdkType.u8jh )
		{			
			try
			{
				androidClass.CallStatic("exit");
				return true;
			}
			catch
			{
				return false;
			}
		}
		else if (useSdkType == sdkType.caohua)
		{
			try
			{
				androidClass.CallStatic("exit");
				return true;
			}
			catch
			{
				return false;
			}
		}
		return false;
	}

	/// <summary>
	/// curTime is DateTime ticks (100 ns units) divided by 1000. The VIP name stays empty for
	/// createPlayer or when there is no vipInfo.
	/// </summary>
	public void setPlayerInfo(playerDataType t)
	{
		
		long curTime = (System.DateTime.Now.Ticks / 1000L);
		string vipLv = string.Empty;
		if(t == playerDataType.createPlayer)
		{
			vipLv = string.Empty;
		}else if (DataManager.vipInfo != null)
		{
			vipConfig vlv = vipConfigLoader.GetConfig(DataManager.vipInfo.vipkey, true);
			vipLv = vlv.name;
		}
		int zuanshi = 0;
        // An empty PlayerInfo is created so that the name, roleID and crateTime reads below do not
        // hit null.
        if (DataManager.playerinfo == null)
        {
            DataManager.playerinfo = new PlayerInfo();
        }
		if (DataManager.playerinfo.zuanshi != null)
		{
			zuanshi = DataManager.playerinfo.zuanshi.value;
		}
		setPlayerInfo((int)t, DataManager.playerinfo.name, DataManager.playerinfo.roleID,DataManager.fightLevel.ToString(),curTime,DataManager.selServerName,DataManager.selServerID,"nohas", 
			vipLv, zuanshi, DataManager.playerinfo.crateTime/1000L );
	}

	/// <summary>
	/// sdkType.self returns at once, and types other than yijie, u8jh and caohua fall through with
	/// no effect. Java exceptions are caught, shown in a popup and logged.
	/// </summary>
	public void setPlayerInfo(int dataType,string rolename,string RoleID,string rolelv,long roleLevelUpTime,string area,int serverID,string gonghui,string vip,int money, long roleCreateTime){

		if (useSdkType == sdkType.self) return;
		if (useSdkType == sdkType.yijie)//yijie
		{
			yijieSDK.setPlayerInfo(dataType, rolename, RoleID, rolelv, roleLevelUpTime, area, serverID, gonghui, vip, money, roleCreateTime);
		}
		else if (useSdkType == sdkType.u8jh)
		{
			try
			{
				androidClass.CallStatic("setPlayerInfo", dataType, rolename, RoleID, rolelv, roleLevelUpTime, area, serverID, gonghui, vip, money, roleCreateTime);
			}
			catch(Exception ex)
			{
				PopWindow.showOKWindow("玩家信息设置错误"+ useSdkType.ToString());
				Debug.LogWarning("setPlayerInfo error:"+ ex.ToString());

			}
		}
		else if (useSdkType == sdkType.caohua)
		{
			try
			{
				androidClass.CallStatic("setPlayerInfo", dataType, rolename, RoleID, rolelv, roleLevelUpTime, area, serverID, gonghui, vip, money, roleCreateTime);
			}
			catch(Exception ex)
			{
				PopWindow.showOKWindow("玩家信息设置错误" + useSdkType.ToString());
				Debug.LogWarning("setPlayerInfo error:" + ex.ToString());

			}
		}
		else{
		//u8
		}
	}


	/// <summary>
	/// For u8jh the int from getqd maps to a channel name, and unlisted ids such as 10 give
	/// "unknow". yijie shows its channel id and maps one id, and every other type returns curqd
	/// unchanged.
	/// </summary>
	public string castSDKqudao(string curqd)
	{
		if (useSdkType == sdkType.u8jh)
		{
			int qdID = androidClass.CallStatic<int>("getqd");
			switch (qdID)
			{
				case 1: return "huawei";//华为
				case 2: return "uc";//UC
				case 3: return "lenovo";//联想
				case 4: return "qihu";//360
				case 5: return "baidu";//baidu
				case 6: return "xiaomi";//小米
				case 7: return "tencent";//应用宝
				case 8: return "oppo";//OPPO
				case 9: return "vivo";
				case 11: return "jinli";//金立
				case 12: return "kupai";//酷派
				case 13: return "meizu";//魅族
				default: return "unknow";

			}
		}
		else if (useSdkType == sdkType.yijie)
		{
			PopWindow.showOKWindow("yijie channel:" + yijieSDK.getChannleID());
			switch (yijieSDK.getChannleID())//yijie
			{
				case "57ADC33A8E62A919":
					return "pps";
				default:
					return "unknow";
			}
		}
		else
		{
			return curqd;
		}
		
	}

	/// <summary>
	/// The result depends only on whether GameObject.Find locates "LoginCV/login"; the scene lookup
	/// does not affect it.
	/// </summary>
	static bool isInLoginPage()
	{
		Scene ls=SceneManager.GetSceneByName("login");

		if (GameObject.Find("LoginCV/login")==null)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// The order matters: exitGame is reported through the SDKRec found by name before that object
	/// is destroyed, the link is closed before DataManager is reset, and all scenes are unloaded
	/// before "login" is loaded.
	/// </summary>
	static public void reStartGame()
	{
		if (isInLoginPage())
		{
			return;
		}

		GameObject.Find("SDKRec").GetComponent<SDKRec>().setPlayerInfo(playerDataType.exitGame);

		Net2.closeLink();

		GameObject.Destroy(PopWindow.self.gameObject);
		GameObject.Destroy(GameObject.Find("SDKRec"));

		Main.self=null;
		DataManager.init();
		YDFuncs.dyd = null;
		YDFuncs.dyd70 = null;

		Scene[] allScenes = SceneManager.GetAllScenes();
		foreach(var s in allScenes)
		{
			SceneManager.UnloadScene(s);
		}
		GC.Collect();
		
		SceneManager.LoadScene("login");
	}

	static public void addPhonePushMSG()
	{
	}

	/// <summary>
	/// Context-menu entry for running reStartGame by hand.
	/// </summary>
	[ContextMenu("relogin")]
	void relogin()
	{
		reStartGame();
	}

    /// <summary>
    /// Any exception from creating the plugin or calling startPush is shown in a popup instead of
    /// being thrown.
    /// </summary>
    static public void startpush()
    {
        try
        {


            AndroidJavaClass cal = new AndroidJavaClass("com.u8.sdk.plugin.U8Push");

            AndroidJavaObject pluginObject = cal.CallStatic<AndroidJavaObject>("getInstance");
            pluginObject.Call("startPush");

        }
        catch (Exception ex)
        {
            PopWindow.showOKWindow("push err:" + ex.ToString());
        }
    }

    /// <summary>
    /// The XML comes from updateUrl plus "/share/string.xml". Setting XmlResolver to null stops
    /// external resources from being resolved while parsing. Parsed documents go through
    /// FuncTask.queuedToFrameTask instead of calling openShare directly from the download callback.
    /// </summary>
    static public void share()
    {
        WebClient g=new WebClient();

        g.DownloadDataAsync(new Uri(UpdateAPK3.codeVersionInfo.updateUrl+"/share/string.xml"));
		g.DownloadDataCompleted += (object s, DownloadDataCompletedEventArgs arg) =>
		{
			if (arg.Error == null)
			{				
				StreamReader sr = new StreamReader(new MemoryStream( arg.Result),Encoding.UTF8);
				string str = sr.ReadToEnd();

				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.LoadXml(str);

		        FuncTask.queuedToFrameTask(()=>
		        {
					openShare(doc);
		        });
				
			}else
			{
				PopWindow.showString("分享出错:" + arg.Error.ToString(), 2f);
			}
		};
		
		
		// The start event is logged as soon as the download is requested, before its result is
		// known.
		TalkingDataGA.OnEvent1("分享", "start");

	}

	/// <summary>
	/// Each parameter is read from the first element with that tag name. A missing tag makes the
	/// indexer return null, so InnerText throws, and a non-numeric setNotifyIcon makes
	/// Convert.ToInt32 throw; both are caught below and shown.
	/// </summary>
	static void openShare(XmlDocument doc)
	{
		AndroidJavaClass cal = new AndroidJavaClass("com.u8.sdk.plugin.U8Share");

		AndroidJavaObject pluginObject = cal.CallStatic<AndroidJavaObject>("getInstance");
		try
		{
			if (pluginObject.Call<bool>("isPluginInited"))
			{

				AndroidJavaObject shareParams = new AndroidJavaObject("com.u8.sdk.ShareParams");

				shareParams.Call("setTitle", doc.GetElementsByTagName("setTitle")[0].InnerText);
				shareParams.Call("setTitleUrl", doc.GetElementsByTagName("setTitleUrl")[0].InnerText);
				shareParams.Call("setSourceName", doc.GetElementsByTagName("setSourceName")[0].InnerText);
				shareParams.Call("setSourceUrl", doc.GetElementsByTagName("setSourceUrl")[0].InnerText);
				shareParams.Call("setContent", doc.GetElementsByTagName("setContent")[0].InnerText);
				shareParams.Call("setImgUrl", doc.GetElementsByTagName("setImgUrl")[0].InnerText);
				// Dialog mode is on only when the text is exactly "1".
				if (doc.GetElementsByTagName("setDialogMode")[0].InnerText == "1")
				{
					shareParams.Call("setDialogMode", true);
				}
				else
				{
					shareParams.Call("setDialogMode", false);
				}
				int ic = Convert.ToInt32(doc.GetElementsByTagName("setNotifyIcon")[0].InnerText);
				shareParams.Call("setNotifyIcon", ic);
				shareParams.Call("setNotifyIconText", doc.GetElementsByTagName("setNotifyIconText")[0].InnerText);
				shareParams.Call("setComment", doc.GetElementsByTagName("setComment")[0].InnerText);
				shareParams.Call("setUrl", doc.GetElementsByTagName("setUrl")[0].InnerText);

				pluginObject.Call("share", shareParams);


			}
			else
			{
				PopWindow.showOKWindow("share not init");
			}

		}
		catch (Exception ex)
		{
			PopWindow.showOKWindow("ex:"+ex.ToString());
		}
	}

	/// <summary>
	/// Only a success before DataManager.tadayHasShare is set raises shareTimes, calls the Lua
	/// reward function and tells the server; later successes are only logged.
	/// </summary>
	public void ShareRe(string re)
	{
		if (re.Substring(0, 2) == "ok")
		{
			PopWindow.showString("分享成功",2);

			if (!DataManager.tadayHasShare)
			{
				DataManager.shareTimes++;
				LuaMGR.callFunc("huodong.fxOK");
				Net2.sendMSG<CommonCMD>(eCommand.reqShareOnce, new CommonCMD());
				TalkingDataGA.OnEvent1("分享", "成功第一次");
			}
			else
			{
				TalkingDataGA.OnEvent1("分享", "成功重复");
			}

		}else
		{
			PopWindow.showString("分享失败:" + re,2);
			TalkingDataGA.OnEvent1("分享", "失败");

		}
	}

	/// <summary>
	/// Runs the first-share reward path directly, skipping the share result and the daily check.
	/// </summary>
	[ContextMenu("testfxOK")]
	void testfxOK()
	{
		DataManager.shareTimes++;
		LuaMGR.callFunc("huodong.fxOK");
		Net2.sendMSG<CommonCMD>(eCommand.reqShareOnce, new CommonCMD());
	}
}

namespace Common
{
	/// <summary>
	/// Each overload without an encoding uses UTF-8.
	/// </summary>
	public sealed class Base64
	{
		//对字符串进行编码，编码格式：ASCII,UTF8,GB2312,GBK,Unicode
		public static string EncodeBase64(Encoding encode, string source)
		{
			string result = string.Empty;
			byte[] bytes = encode.GetBytes(source);
			try
			{
				result = Convert.ToBase64String(bytes);
			}
			catch
			{
				result = source;
			}
			return result;
		}

		public static string EncodeBase64(string source)
		{
			return EncodeBase64(Encoding.UTF8, source);
		}

		//对字符串进行解码，编码格式：ASCII,UTF8,GB2312,GBK,Unicode
		public static string DecodeBase64(Encoding encode, string result)
		{
			string decode = string.Empty;
			byte[] bytes = Convert.FromBase64String(result);
			try
			{
				decode = encode.GetString(bytes);
			}
			catch
			{
				decode = result;
			}
			return decode;
		}

		public static string DecodeBase64(string result)
		{
			return DecodeBase64(Encoding.UTF8, result);
		}
	}

	/// <summary>
	/// Encoding and decoding with a default UTF8Encoding replaces unpaired surrogates with U+FFFD,
	/// and ordinary text such as "abc" comes back unchanged.
	/// </summary>
	public class UTF8Code
	{
		/// <summary>
		/// C#字符串强制转换为UTF-8编码
		/// </summary>
		/// <param name="input">输入</param>
		/// <returns>输出字符串</returns>
		public static string UTF8String(string input)
		{
			UTF8Encoding utf8 = new UTF8Encoding();
			return utf8.GetString(utf8.GetBytes(input));
		}
	}

}
