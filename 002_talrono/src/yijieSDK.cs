/*
 * Bridges the game to a native Android SDK through P/Invoke calls into a helper library. Each
 * public method fetches the current Unity activity, passes its raw Java object as the context, and
 * names the GameObject and method that should receive the answer. The private handlers
 * LoginResult, PayResult and ExitResult parse a JSON result string and call the stored loginre or
 * payre callbacks. bLogined is shared state: login clears it, logoutProc and payProc return early
 * while it is false, and LoginResult clears it on a logout code.
 */
using System;
using UnityEngine;
using System.Runtime.InteropServices;

public class yijieSDK : MonoBehaviour
{
	/// <summary>
	/// Passed to the native pay call as its callback URL.
	/// </summary>
	public static string CP_PAY_SYNC_URL;
	
	/// <summary>
	/// Name of the GameObject the native side reports back to. It must match the object carrying
	/// this component, or the private handlers below are not reached.
	/// </summary>
	public static string recvMSGObjName = "SDKRec";
	
	public static bool bLogined = false;
	
	/// <summary>
	/// Called from LoginResult with either a user and null, or null and the raw result string.
	/// </summary>
	public static Action<SFOnlineUser,string> loginre;
	
	/// <summary>
	/// Called from PayResult with "ok" on success, or otherwise with the result's data field.
	/// </summary>
	public static Action<string> payre;
	
	/// <summary>
	/// Each native entry point takes the activity's raw JNI object as its first argument.
	/// </summary>
	[DllImport("gangaOnlineUnityHelper")]
	private static extern void exit(IntPtr context,string gameObject,string listener);
	[DllImport("gangaOnlineUnityHelper")]
	private static extern void login(IntPtr context,string customParams);
	[DllImport("gangaOnlineUnityHelper")]
	private static extern void logout(IntPtr context,string customParams);
	[DllImport("gangaOnlineUnityHelper")]
	private static extern void setLoginListener(IntPtr context,string gameObject,string listener);
	[DllImport("gangaOnlineUnityHelper")]
	private static extern void charge(IntPtr context,string gameObject,string itemName,int unitPrice,int count,string callBackInfo,string callBackUrl,string payResultListener);
	[DllImport("gangaOnlineUnityHelper")]
	private static extern void pay(IntPtr context,string gameObject,int unitPrice,string unitName,int count,string callBackInfo,string callBackUrl,string payResultListener);
	[DllImport("gangaOnlineUnityHelper")]
	private static extern void payExtend(IntPtr context,string gameObject,int unitPrice,string unitName,string itemCode, string remain, int count,string callBackInfo,string callBackUrl,string payResultListener);
	[DllImport("gangaOnlineUnityHelper")]
	private static extern void setRoleData(IntPtr context,string roleId,string roleName,string roleLevel,string zoneId,string zoneName);
	[DllImport("gangaOnlineUnityHelper")]
	private static extern void setData(IntPtr context,string key,string value);
	[DllImport("gangaOnlineUnityHelper")]
	private static extern void onCreate_listener(IntPtr context,string gameObject,string listener);
	[DllImport("gangaOnlineUnityHelper")]
	private static extern void extend(IntPtr context,string data,string gameObject,string listener);
	[DllImport("gangaOnlineUnityHelper")]
	private static extern bool isMusicEnabled(IntPtr context);
	
	/// <summary>
	/// Stores the callback and clears bLogined before anything else. On other platforms it stops
	/// after logging, and re is not called.
	/// </summary>
	public static void login(Action<SFOnlineUser,string> re)
	{
		loginre = re;
		
		bLogined = false;
		
		Debug.Log("login 0");
		
		if (Application.platform == RuntimePlatform.Android)
		{	
			using ( AndroidJavaClass jc = new AndroidJavaClass( "com.unity3d.player.UnityPlayer" ) )
			{
				using ( AndroidJavaObject unityplayer = jc.GetStatic<AndroidJavaObject>("currentActivity") )
				{
					// The listener is registered before login so that the login result has a
					// receiver.
					setLoginListener(unityplayer.GetRawObject(),recvMSGObjName,"LoginResult");
					Debug.Log("login 2");
					if (bLogined)
					{
						return;
					}
					Debug.Log("login 3");
					login (unityplayer.GetRawObject(), "custumParam");
				}
			}
		}
	}
	
	/// <summary>
	/// Calls the native logout only while bLogined is true.
	/// </summary>
	public static void logoutProc()
	{
		using ( AndroidJavaClass jc = new AndroidJavaClass( "com.unity3d.player.UnityPlayer" ) )
		{
			using ( AndroidJavaObject unityplayer = jc.GetStatic<AndroidJavaObject>("currentActivity") )
			{
				Debug.Log("logout");
				if (!bLogined)
				{
					return;
				}
				logout(unityplayer.GetRawObject(), string.Empty);
			}
		}
	}
	
	/// <summary>
	/// The native exit answer goes to ExitResult, which decides whether to quit.
	/// </summary>
	public static void exitProc()
	{
		using ( AndroidJavaClass jc = new AndroidJavaClass( "com.unity3d.player.UnityPlayer" ) )
		{
			using ( AndroidJavaObject unityplayer = jc.GetStatic<AndroidJavaObject>("currentActivity") )
			{
				exit(unityplayer.GetRawObject(), recvMSGObjName, "ExitResult");
			}
		}
	}

	/// <summary>
	/// Stores payre1 first, even when the call then returns early because bLogined is false.
	/// </summary>
	public static void payProc(int price, string name, Action<string> payre1)
	{
		payre = payre1;
		using ( AndroidJavaClass jc = new AndroidJavaClass( "com.unity3d.player.UnityPlayer" ) )
		{
			using ( AndroidJavaObject unityplayer = jc.GetStatic<AndroidJavaObject>("currentActivity") )
			{
				if (!bLogined)
				{
					return;
				}
				
				Debug.Log("pay");
				
				PopWindow.showOKWindow("pay:" + name,null);
				
				// Requests one unit at unit price price, and the answer goes to PayResult.
				pay(unityplayer.GetRawObject(), recvMSGObjName, price,  name,  1,  "购买金币",  CP_PAY_SYNC_URL,"PayResult");
			}
		}
	}

	

	//userId 用户ID
	//roleName 角色名称
	//RoleID 角色ID
	//rolelv 等级
	//roleLevelUpTime 升级时间
	//area 当前区服名字
	//serverID 当前区服ID
	//gonghui 工会，可填无
	//vip  vip信息，若无则填无
	//money 你游戏里的当前钻石数
	//roleCreateTime 角色创建时间
	//dataType 数据类型 1：角色在线 2：角色创建 3：角色进入游戏世界 4：角色升级 5 角色退出
	public static void setPlayerInfo(int dataType,string rolename,string RoleID,string rolelv,long roleLevelUpTime,string area,int serverID,string gonghui,string vip,int money,long roleCreateTime)
	{
		// Builds one JSON payload on every platform but sends it only on Android. dataType picks
		// the key: 1 enterServer, 2 createrole, 3 enterGame, 4 levelup, 5 exitGame. Any other
		// value sends nothing.
		SFJSONObject param = new SFJSONObject();
		
		// Level "0" is reported as "1".
		if(rolelv == "0")
			rolelv = "1";
		
		param.put("roleLevel", rolelv);
		param.put("roleName", rolename);
		param.put("roleId", RoleID);
		// Integer division by 1000 drops the remainder, e.g. 1234567 becomes 1234.
		param.put("roleCTime", roleCreateTime/1000);
		param.put("roleLevelMTime", roleLevelUpTime/1000);
		param.put("zoneId", serverID);
		param.put("zoneName", area);
		param.put("balance", money);
		param.put("vip", vip);
		param.put("partyName", gonghui);
		
		if (Application.platform == RuntimePlatform.Android)
		{	
			using ( AndroidJavaClass jc = new AndroidJavaClass( "com.unity3d.player.UnityPlayer" ) )
			{
				using ( AndroidJavaObject unityplayer = jc.GetStatic<AndroidJavaObject>("currentActivity") )
				{
					if(dataType==1)
					{
						setData(unityplayer.GetRawObject(),"enterServer",param.toString());
					}
					if(dataType==2)
					{
						setData(unityplayer.GetRawObject(),"createrole",param.toString());
					}
					else if(dataType==3)
					{
						setData(unityplayer.GetRawObject(),"enterGame",param.toString());
					}
					else if(dataType==4)
					{
						setData(unityplayer.GetRawObject(),"levelup",param.toString());
					}
					else if(dataType==5)
					{
						setData(unityplayer.GetRawObject(),"exitGame",param.toString());
					}
				}
			}
		}
	}
	
	
	/// <summary>
	/// Returns the SDK's channel id. If the SDK utility class can't be loaded it returns a fixed
	/// fallback string, and one specific id is replaced by "cpzh".
	/// </summary>
	public static string getChannleID()
	{
		AndroidJavaClass ajc = null;
		try {
			ajc = new AndroidJavaClass("com.snowfish.cn.ganga.base.IUtils");
		} catch {
			return "cpzh1";
		}
		if (ajc == null) return "cpzh2";
		AndroidJavaClass ajc1 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = ajc1.GetStatic<AndroidJavaObject>("currentActivity");
		string channelId = ajc.CallStatic<string>("getChannelId", new object[] { jo });
		if(channelId == "4ff036a13254eafe") return "cpzh";
		return channelId;
	}
	
	
	/// <summary>
	/// Only the exact text "success" counts as success; any other text logs failure.
	/// </summary>
	private void InitResult(string result)
	{
		if (result.Equals("success"))
		{
			Debug.Log("成功");
		}
		else
		{
			Debug.Log("失败");
		}
	}
	
	/// <summary>
	/// Parses result as JSON. Result code "0" calls payre("ok"), and any other code passes the data
	/// field to payre.
	/// </summary>
	private void PayResult(string result)
	{
		PopWindow.showOKWindow("payresult:" + result,null);
		
		Debug.Log("------------PayResult=" + result);
		
		SFJSONObject json = new SFJSONObject(result);
		
		string resultCode = (string)json.get("result");
		string data = (string)json.get("data");
		
		if ("0" == resultCode)
		{
			//支付成功
			PopWindow.showOKWindow("pay success:" + data, null);
			payre("ok");
			
		}
		else {
			
			PopWindow.showOKWindow("pay failed:" + data, null);
			
			//异常
			payre(data);
		}	
	}
	
	/// <summary>
	/// Code 0 is a logout and clears bLogined. Code 1 with userinfo builds an SFOnlineUser, records
	/// the channel in Login.enterType, and returns after loginre(user, null). Every other path,
	/// including code 1 without userinfo, ends with loginre(null, result).
	/// </summary>
	private void LoginResult(string result)
	{
		
		Debug.Log("------------loginResult");
		
		SFJSONObject json = new SFJSONObject(result);
		string resultCode = (string)json.get("result");
		string customParams = (string)json.get("customParams");
		
		//退出
		if ("0" == resultCode)
		{
			Debug.Log("logout:" + customParams);
			bLogined = false;
			PopWindow.hideWaitWindow();
		}
		//登陆
		else if ("1" == resultCode)
		{
			SFJSONObject userinfo = (SFJSONObject)json.get("userinfo");
			
			if (userinfo != null)
			{
				// id arrives as a string, so a non-numeric id throws here before loginre runs.
				long id = long.Parse((string)userinfo.get("id"));
				string channelid = (string)userinfo.get("channelid");
				string channeluserid = (string)userinfo.get("channeluserid");
				string username = (string)userinfo.get("username");
				string token = (string)userinfo.get("token");
				string productcode = (string)userinfo.get("productcode");
				Login.enterType = "sdk:"+channelid;
				
				SFOnlineUser user = new SFOnlineUser(id,channelid, channeluserid, username, token, productcode);
				Debug.Log("## id:" + id + " channelId:" + channelid + " ChannelUserId:" + channeluserid + " UserName:" + username + " ProductCode:" + productcode);
				
				loginre(user,null);
				return;
			}
			else 
			{
				PopWindow.showOKWindow("登录失败:没有用户信息",null);
			}
			
		}
		//异常
		else if ("2" == resultCode)
		{
			PopWindow.hideWaitWindow();
			PopWindow.showOKWindow("登录失败:",null);
		}	
		
		loginre(null,result);
	}
	
	/// <summary>
	/// Code 0 quits only when data is "true", and "false" leaves the game running. Code 1 quits
	/// directly, and any other code does nothing.
	/// </summary>
	private void ExitResult(string result)
	{
		Debug.Log("------------ExitResult=" + result);
		
		SFJSONObject json = new SFJSONObject(result);
		
		string resultCode = (string)json.get("result");
		string data = (string)json.get("data");
		
		if ("0" == resultCode)
		{
			if (data.Equals("true"))
			{
				Application.Quit();
				//退出
			}		
			else if (data.Equals("false"))
			{
				//关闭对话框
			}
		}
		else if ("1" == resultCode)
		{
			Application.Quit();
			
			//退出
		}	
	}
	
	

}
