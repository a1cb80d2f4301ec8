/*
 * Connects the update component to this screen. Update callbacks fill the error, info and progress
 * texts, set up the SDK and show a version label. When updating ends, the screen hides itself,
 * enables the login script and starts Lua.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Net.Sockets;
using System.Collections.Generic;

public class MyUpdateInfo : MonoBehaviour
{
    public UpdateAPK3 update;
    public Login loginscript;
    public Text err;
    public Text info;
    public Text process;
    public SDKRec sdk;

    // Use this for initialization
    void Start () {
        // Every callback is assigned before update is enabled, so none is missing once it runs.
        update.updateEnd = onUpdateEnd;
        update.updateErrorInfo = onUpdateError;
        update.updateInfo = onUpdateInfo;
        update.updateProcess = onUpdateProcess;
        update.updateStart = onUpdateStart;
        update.onSDKInit = onSDKInit;


        update.enabled = true;
    }

    
    IEnumerator test()
    {
        string downAppPath = "http://192.168.1.68/app/test/16.apk";
        WWW w = new WWW(downAppPath);
        Debug.Log(w.bytesDownloaded);
        Debug.Log(w.size);
        yield return null;
    }

    IEnumerator onSDKInit(UseAppChild useapp)
    {
        sdk.init(useapp.useSDKType);

        // SDK errors show an OK popup and close the wait window, and a successful login passes the
        // channel name to the login script with true.
        sdk.onError = (error)=> {
            PopWindow.showOKWindow(error, null);
            PopWindow.hideWaitWindow();
        };

        sdk.onLoginOK = (qdname) =>
        {

            loginscript.loginOkProc(qdname,true);
           
            PopWindow.hideWaitWindow();
        };

        // Waits a single frame if the SDK is not yet initialized, then lets the SDK convert the
        // channel name stored in appChild.
        if (!sdk.hasSDKInit)
        {
            yield return null;
        }

        useapp.appChild = sdk.castSDKqudao(useapp.appChild);
    }

    void onUpdateStart(UseAppChild useapp, GameVersionInfo appv, GameResVersionInfo resv)
    {
        string qudaoname;
        // The displayed channel name comes from ResDefine.u8qudao when appChild is a key there;
        // otherwise appChild itself is shown.
        if (!ResDefine.u8qudao.TryGetValue(useapp.appChild, out qudaoname))
        {
            qudaoname = useapp.appChild;
        }


        // Any exception from the analytics start call is swallowed, so the version label is still
        // set.
        try
        {
            TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", useapp.appChild);
        }
        catch
        {
        }


        // The label ends with Application.version, appID and resVersionID joined by dots, e.g.
        // 1.0.178.3.
        loginscript.versionInfo.text = "应用:" + qudaoname + ":" + Application.version + "." + appv.appID + "." + resv.resVersionID;
    }

    void onUpdateEnd(UseAppChild useapp, GameVersionInfo appv, GameResVersionInfo resv)
    {
        string qudaoname;
        if (!ResDefine.u8qudao.TryGetValue(useapp.appChild, out qudaoname))
        {
            qudaoname = useapp.appChild;
        }
        loginscript.versionInfo.text = "应用:" + qudaoname + ":" + Application.version + "." + appv.appID + "." + resv.resVersionID;
        Debug.Log("update end game start");
        // The update screen is hidden and login enabled before Lua is initialized and logic/common
        // is run.
        gameObject.SetActive(false);
        loginscript.enabled = true;

        LuaMGR.Init();
        LuaMGR.dofile("logic/common");
    }


    void onUpdateError(string error)
    {
        err.text = error;
    }

    void onUpdateInfo(string info)
    {
        this.info.text = info;
    }

    void onUpdateProcess(float t)
    {
        // t is a fraction, so 0.4567 is shown as 45.67%.
        process.text = string.Format("{0:F2}%",t*100);
    }

    /// <summary>
    /// Editor menu helper that saves a fixed GameVersionInfo.
    /// </summary>
    [ContextMenu("setVersionInfo")]
    void setVersionInfo()
    {
       
            GameVersionInfo gvi = new GameVersionInfo();
            gvi.appChild = "test";
            gvi.appID = 178;
            gvi.protoType = "nbts";
            gvi.protoVersion = "2017629";
            gvi.updateUrl = "http://192.168.1.68";
            GameVersionInfo.save(gvi);
        
    }
}
