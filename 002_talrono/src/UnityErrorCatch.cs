/*
 * Hooks Unity's log stream to handle errors and exceptions. The first one is kept in logStr for
 * on-screen display. Each is sent to analytics, and each distinct one is sent once to the server.
 * It may also show a popup, depending on whether a test context is active.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class ErrorDef{
	public static string	luainitError = "1";
	public static string	luainitErrorN = "1";
}

public class UnityErrorCatch : MonoBehaviour {


	public string logStr;

	public Text errortxt;
	public bool showOnUI;

	HashSet<string> errorList = new HashSet<string>();


	void Awake(){
		
		// Starting from null lets the first error or exception be captured.
		logStr = null;
		
		Application.logMessageReceived += new Application.LogCallback(LogCallback);
		
	}
	
	public void LogCallback(string condition, string stackTrace, LogType type)
	{
		
		if (logStr==null) {
			if(type == LogType.Error||type == LogType.Exception){
				logStr = condition;
				logStr += stackTrace;
			}
		}
		
		
		if(type == LogType.Error||type == LogType.Exception){
			PopWindow.hideWaitWindow();
			string errorStr =           condition + stackTrace;
			string sendstr = type.ToString() + "\n " + condition + "\n " + stackTrace;
			TalkingDataGA.OnEvent2("错误"+type.ToString(),DataManager.playerinfo.account,errorStr);
		
			string hashstr;
			// Errors that match in their first 45 characters count as one, so repeats of the same
			// message and stack are reported once.
			if(errorStr.Length>45){
				hashstr = errorStr.Substring(0,45);
			}
			else{
				hashstr = errorStr;
			}
			if(!errorList.Contains(hashstr)){
				errorList.Add(hashstr);
				sendErrorToServer(UpdateAPK3.codeVersionInfo.appChild+":"+sendstr);

				// Outside a test context only conditions containing "Null" open the restart popup;
				// in a test context the first ten characters are shown briefly instead.
				if (!app.isInTestContext()) {
					if(condition.Contains("Null")){
						PopWindow.showOKWindow ("肥肠抱歉,网络开了小差重启一下就好咯", ()=>{
							SDKRec.reStartGame();
						});
					}
				}
				else{
					showOnUI = true;
					PopWindow.showString ("出错了:"+errorStr.Substring(0,Math.Min(10,errorStr.Length)),0.5f);
				} 
			}
			
		}
	}

	public static void sendErrorToServer(string errorInfo){
		talrono.evderex.CommonCMD cmd = new talrono.evderex.CommonCMD();
		cmd.attachInfo = errorInfo;
		Net2.sendMSG(talrono.evderex.eCommand.reqErrorCollect,cmd);
	}
	
	void OnGUI(){

		// When this returns early the checks below never run, so showOnUI must already be true
		// from a test-context error.
		if(!showOnUI) return;

        // A non-test appChild leaves showOnUI unchanged; a missing codeVersionInfo turns it on
        // only on Android.
        if (UpdateAPK3.codeVersionInfo != null)
        {
            if (UpdateAPK3.codeVersionInfo.appChild == "test")
            {
                showOnUI = true;
            }
        }
        else if(Application.platform == RuntimePlatform.Android)
        {
            showOnUI = true;
        }else{
			showOnUI = false;
		}
        

		
		if (Application.platform == RuntimePlatform.Android) {
			
		
			// On Android the C key hides the error panel and clears logStr, so it stays hidden
			// until a new message is captured.
			if(Input.GetKeyDown(KeyCode.C)){
				errortxt.transform.parent.gameObject.SetActive(false);
				logStr = null;
			}
		}
		
		if(logStr != null && logStr != string.Empty&&errortxt!=null){
			errortxt.text = logStr;
			errortxt.transform.parent.gameObject.SetActive(true);
			
		}
		
	}
}
