/*
 * Static helpers that let Lua scripts drive Unity: binding buttons, pointer-down events and
 * sliders to Lua functions, setting text and images, cloning and clearing UI, loading scenes,
 * storing PlayerPrefs strings, reflection into Main, and payment and sharing through SDKRec.
 * Messages flow both ways: sendMSG passes raw bytes to Net2, while setrec keeps one Lua handler
 * per message id in recmsg and registers resLuaMSG, which pushes received bytes to that handler.
 * Button and pointer-down bindings remove earlier listeners first, so binding again replaces the
 * handler.
 */
using talrono.evderex;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using Spine.Unity;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using Spine;

// 注册lua调用cs的代码
public static class lucall
{
    public static void setBtnClick(Transform t, LuaFunction lf)
    {
        Button b = t.GetComponent<Button>();

        // remove all listeners
        b.onClick.RemoveAllListeners();
        // The null check happens at click time; a null lf triggers LuaMGR.refreshDelegateMap
        // instead of a call.
        b.onClick.AddListener(() =>
        {
            if (lf != null)
            {
                lf.Call();
            }
            else
            {
                // 代表之前储存的这个方法不存在了
                LuaMGR.refreshDelegateMap();
            }
        });
    }

    public static void setBtnClick(Transform t, LuaFunction lf, Transform obj)
    {
        Button b = t.GetComponent<Button>();

        b.onClick.RemoveAllListeners();
        b.onClick.AddListener(() => { lf.Call(obj); });
    }

    public static void setBtnClick(Transform t, LuaFunction lf, int obj)
    {
        Button b = t.GetComponent<Button>();

        b.onClick.RemoveAllListeners();
        b.onClick.AddListener(() => { lf.Call(obj); });
    }

    public static void setPointDown(Transform t, LuaFunction lf)
    {
        PointDownEvent b = t.GetComponent<PointDownEvent>();
        b.onPointDown.RemoveAllListeners();
        b.onPointDown.AddListener(() => { lf.Call(); });
    }

    public static void setPointDown(Transform t, LuaFunction lf, Transform obj)
    {
        Debug.Log("setPointDown " + obj.ToString());
        PointDownEvent b = t.GetComponent<PointDownEvent>();
        b.onPointDown.RemoveAllListeners();
        b.onPointDown.AddListener(() => { lf.Call(obj); });
    }

    public static void setTxt(Transform obj, string str)
    {
        obj.GetComponent<Text>().text = str;
    }

    public static void setIMG(Transform obj, string res)
    {
        ResExtern.setIMG(obj.GetComponent<Image>(), res, null);
    }

    public static void setIMG(Transform obj, string res, LuaFunction lf)
    {
        Image img = obj.GetComponent<Image>();
        // The Lua callback receives the Image after ResExtern.setIMG invokes its completion
        // action; a null lf is simply skipped.
        ResExtern.setIMG(img, res, () =>
        {
            if (lf != null)
            {
                lf.Call(img);
            }
        });
    }

    // set slider value change callback
    public static void setObjSliderEvent(GameObject obj, LuaFunction lf)
    {
        // Listeners accumulate here: each call adds one more without removing earlier ones.
        obj.GetComponent<Slider>().onValueChanged.AddListener((v) =>
        {
            if (lf != null)
            {
                lf.Call(v);
            }
            else
            {
                LuaMGR.refreshDelegateMap();
            }
        });
    }

    public static float getObjSliderValue(Transform t)
    {
        return t.GetComponent<Slider>().value;
    }

    public static void setObjSliderValue(Transform t, float v)
    {
        t.GetComponent<Slider>().value = v;
    }

    //提供音量调节
    public static void setVolumn(float p)
    {
        Music.self.volume = p;
    }

    public static void setVolumnbg(float p)
    {
        // Updates both the stored background volume and the currently playing loop source.
        Music.self.volumnBG = p;
        Music.self.audioloop.volume = p;
    }

    public static void popOKWindow(string str, LuaFunction lf)
    {
        PopWindow.showOKWindow(str, () =>
        {
            if (lf != null)
            {
                lf.Call();
            }
        });
    }

    public static GameObject cloneObjUI(GameObject obj, Transform parent, Vector2 pos)
    {
        // Passing false for worldPositionStays keeps the clone's local layout under parent; its
        // anchored position is then set to pos.
        GameObject clone = UnityEngine.Object.Instantiate(obj, parent, false) as GameObject;
        clone.transform.GetComponent<RectTransform>().anchoredPosition = pos;

        return clone;
    }

    // clear all childs
    public static void clearChild(Transform t)
    {
        // GetComponentsInChildren also returns t itself, which is skipped here. Destroy is
        // deferred to the end of the frame, so destroying a child along with its own descendants
        // in the same loop does no harm.
        Transform[] ts = t.GetComponentsInChildren<Transform>();
        for (int i = 0; i < ts.Length; i++)
        {
            if (ts[i] != t)
            {
                GameObject.Destroy(ts[i].gameObject);
            }
        }
    }

    public static void addScene(string s, LuaFunction lf)
    {
        FuncTask.self.StartCoroutine(loadSceneProc(s, lf));
    }

    private static IEnumerator loadSceneProc(string s, LuaFunction lf)
    {
        var res = ResLoader.LoadOrPeek<UnityEngine.Object>(s);
        yield return res;

        // The Lua callback runs only after the scene asset and then the additive scene load have
        // both finished.
        var ao = res.loadSceneAsync(UnityEngine.SceneManagement.LoadSceneMode.Additive);
        yield return ao;

        // show main ui
        if (lf != null)
        {
            lf.Call();
        }
    }

    // remove scene
    public static void removeScene(string s)
    {
        // in lua, string support utf-8
        UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync(s);
        // The cached resource key is the scene name prefixed with "scene/", e.g. "shop" releases
        // "scene/shop".
        ResLoader.destory("scene/" + s);
    }

    // get time
    public static float getTime()
    {
        return Time.time;
    }

    public static void sendMSG(int msgid, byte[] bts)
    {
        eCommand cmd = (eCommand)msgid;
        Net2.sendMSG(msgid, bts);
    }

    // msgid to luafunction
    static Dictionary<int, LuaFunction> recmsg = new Dictionary<int, LuaFunction>();

    // set receive handler to MSG
    public static void setrec(int msgid, LuaFunction lf)
    {
        // A later setrec for the same id overwrites the stored handler.
        recmsg[msgid] = lf;
        Net2.registRecvFunc((eCommand)msgid, resLuaMSG);
    }

    // call back function for net receive 
    private static void resLuaMSG(IRecvMSGData d)
    {
        // Received data is cast to Net2IMSG and logged as hex before dispatch.
        Net2IMSG imsg = d as Net2IMSG;
        Debug.Log("resLuaMSG" + showbts(imsg.bts));
        LuaFunction lf;
        // Ids with no stored handler are ignored. The handler gets the whole byte buffer through a
        // protected call (BeginPCall, PushByteBuffer, PCall, EndPCall).
        if (recmsg.TryGetValue(d.getMSGID(), out lf))
        {
            lf.BeginPCall();
            lf.PushByteBuffer(imsg.bts, imsg.bts.Length);
            lf.PCall();
            lf.EndPCall();
        }
    }

    public static void saveValue(string key, string str)
    {
        PlayerPrefs.SetString(key, str);
    }

    public static string getValue(string key, string def = "")
    {
        return PlayerPrefs.GetString(key, def);
    }

    static Dictionary<string, Action<int>> configmap = new Dictionary<string, Action<int>>();

    // call to cs func
    public static void callFunc(object obj, string funcName, params object[] ps)
    {
        // Looks up a public method by name on the runtime type and invokes it with ps matched by
        // position.
        obj.GetType().GetMethod(funcName).Invoke(obj, ps);
    }

    // get static field from main
    public static object getMianField(string filedName)
    {
        // Reads a public field of Main by name, e.g. "mainpage" returns the MainPageView instance.
        return Main.self.GetType().GetField(filedName).GetValue(Main.self);
    }

    public static object getField(Type t, string filedName)
    {
        // The field is read against Main.self as the instance.
        return t.GetField(filedName).GetValue(Main.self);
    }

    public static Type getType(string t)
    {
        // Resolves the type only within the assembly that contains Main, so t must be a full type
        // name.
        return Assembly.GetAssembly(Main.self.GetType()).GetType(t);
    }

    public static string getConfig(string configfile)
    {
        // Reads text from a TextAsset fetched with peekObj from ResLoader.
        TextAsset ta = ResLoader.peekObj<TextAsset>(configfile);
        return ta.text;
    }

    // set commodity item 
    public static void setCommodity(Transform t, int key, int number)
    {
        CommodityView cv = t.GetComponent<CommodityView>();
        // MyPackData takes the count first and the key second.
        MyPackData kpd = new MyPackData(number, key);

        cv.init(kpd);
    }

    private static string showbts(byte[] bts)
    {
        string s = string.Empty;
        foreach (byte b in bts)
        {
            // Two uppercase hex digits per byte, e.g. bytes 0x0A and 0xFF give "0AFF".
            s += b.ToString("X2");
        }
        return s;
    }

    // pay
    public static void pay(int price, string id, string name, string attachinfo)
    {
        // The wait window is hidden here only when the SDK result is not "ok"; an "ok" result
        // leaves it showing.
        PopWindow.showWaitWindow();
        GameObject.Find("SDKRec").GetComponent<SDKRec>().pay(price, id, name, attachinfo, (info) =>
        {
            if (info == "ok")
            {

            }
            else
            {
                PopWindow.hideWaitWindow();
            }
        });
    }

    // init huodong with lua
    public static void inithd(Transform t, LuaFunction[] lfs)
    {
        Debug.Log(lfs.Length);
        // Wraps each LuaFunction in an Action<Transform> in the same order and hands the array to
        // HuoDongWindow.setChild.
        Action<Transform>[] ats = Array.ConvertAll(lfs, lf =>
        {
            Action<Transform> at = (tt) =>
            {
                lf.Call(tt);
            };
            return at;
        });
        HuoDongWindow hdw = t.GetComponent<HuoDongWindow>();
        hdw.setChild(ats);
    }

    public static void restartGame()
    {
        SDKRec.reStartGame();
    }

    public static void fenxiang()
    {
        SDKRec.share();
    }
}
