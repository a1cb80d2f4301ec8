// Stands in for the Unity player: loads the first scene ("login") and builds the objects of it that
// the start path uses, with the references the scene gives them and the buttons hooked to the
// handlers the scene calls; then runs the frame loop and reads a player's input from the console:
//   press <object>         press (pointer down, up, click) the named active object
//   type <field> <text>    type text into the named input field
//   quit
// The game's own log goes to the console; texts the game shows in its windows are printed too.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
    static readonly List<GameObject> roots = new List<GameObject>();
    static readonly Dictionary<Text, string> shown = new Dictionary<Text, string>();
    static bool hooked;

    public static void Main(string[] args)
    {
        var input = new ConcurrentQueue<string>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) input.Enqueue(line);
            input.Enqueue("quit");
        }) { IsBackground = true }.Start();
        Start();
        while (!HeadlessLoop.QuitRequested)
        {
            string line;
            while (input.TryDequeue(out line)) Command(line);
            Frame();
        }
    }

    /// <summary>Launch: a desktop player paced in real time loads the first scene.</summary>
    public static void Start()
    {
        // The platform is fixed to a Windows desktop player here, whatever host runs it, whereas
        // the Unity player reports the platform it actually runs on.
        HeadlessLoop.Platform = RuntimePlatform.WindowsPlayer;
        HeadlessLoop.Paced = true;
        if (!hooked)
            SceneManager.sceneLoaded += (s, mode) => { if (s.name == "login") BuildLogin(); };
        hooked = true;
        foreach (GameObject go in roots) UnityEngine.Object.DestroyImmediate(go);
        roots.Clear();
        SceneManager.LoadScene("login");
    }

    /// <summary>One frame, then the texts that appeared or changed in the game's open windows.</summary>
    public static void Frame()
    {
        HeadlessLoop.Tick();
        foreach (Text t in new List<Text>(shown.Keys))
        {
            string now = t && t.isActiveAndEnabled ? t.text : string.Empty;
            if (t && now != shown[t] && (shown[t] = now) != string.Empty)
            {
                Transform w = t.transform;
                while (w.parent != null && w.parent.parent != null) w = w.parent;
                Console.WriteLine("[" + w.name + "] " + t.text);
            }
        }
    }

    public static void Command(string line)
    {
        string[] w = line.Trim().Split(new[] { ' ' }, 3);
        GameObject go = w.Length > 1 ? GameObject.Find(w[1]) : null;
        if (w[0] == "quit")
            Application.Quit();
        else if (go == null || (w[0] != "press" && (w[0] != "type" || go.GetComponent<InputField>() == null)))
            Console.WriteLine("? press <object> | type <field> <text> | quit  (objects: the active ones shown)");
        else if (w[0] == "press")
            Press(go);
        else
            Type(go.GetComponent<InputField>(), w.Length > 2 ? w[2] : string.Empty);
    }

    /// <summary>The text typed into the field, then the edit ends (the field loses the focus).</summary>
    static void Type(InputField f, string text)
    {
        // The whole text is set in one step and the edit ends at once. Typing into a Unity
        // InputField adds characters one at a time and ends the edit only when the field loses
        // focus or submits.
        f.text = text;
        f.onEndEdit.Invoke(f.text);
    }

    public static void Press(GameObject go)
    {
        // The three events go straight to the named object with a fresh PointerEventData, with no
        // raycast and no pointer position. The Unity input module raycasts from the pointer and
        // sends the events to what it hits, so there an object covered by another would not be
        // pressed.
        var e = new PointerEventData(EventSystem.current);
        ExecuteEvents.Execute(go, e, ExecuteEvents.pointerDownHandler);
        ExecuteEvents.Execute(go, e, ExecuteEvents.pointerUpHandler);
        ExecuteEvents.Execute(go, e, ExecuteEvents.pointerClickHandler);
    }

    // ---- the "login" scene

    static GameObject Go(string name, Transform parent, bool active = true)
    {
        var go = new GameObject(name);
        go.AddComponent<RectTransform>();
        if (parent != null) go.transform.SetParent(parent, false);
        else roots.Add(go);
        go.SetActive(active);
        return go;
    }
    static T Add<T>(string name, Transform parent, bool active = true) where T : Component { return Go(name, parent, active).AddComponent<T>(); }
    static Text Txt(string name, Transform parent, string text = "") { Text t = Add<Text>(name, parent); t.text = text; shown[t] = string.Empty; return t; }
    static InputField Field(string name, Transform parent) { return Add<InputField>(name, parent); }
    static GameObject Btn(string name, Transform parent, UnityAction click)
    {
        Button b = Add<Button>(name, parent);
        b.onClick.AddListener(click);
        return b.gameObject;
    }

    /// <summary>
    /// Built inactive and wired first, then activated, so Awake runs with the references set as a
    /// scene load gives them. PopWindow's object also carries FuncTask and Net2 and outlives the scene
    /// (FuncTask keeps it); SDKRec's carries UpdateAPK3 (SDKRec.init keeps it): SDKRec.reStartGame
    /// destroys these two before it loads the scene again.
    /// </summary>
    static void BuildLogin()
    {
        shown.Clear();
        roots.RemoveAll(r => !r);
        GameObject popRoot = Go("PopWindow", null, false), sdkRoot = Go("SDKRec", null, false), cv = Go("LoginCV", null, false);

        popRoot.AddComponent<Canvas>();
        popRoot.AddComponent<FuncTask>();
        popRoot.AddComponent<Net2>();
        PopWindow pop = popRoot.AddComponent<PopWindow>();
        pop.waitWindow = Go("wait", popRoot.transform, false);
        pop.stopInput = Go("stopInput", popRoot.transform, false);
        pop.okWindow = Go("okWindow", popRoot.transform, false);
        Txt("des", Go("img", pop.okWindow.transform).transform);
        Add<Button>("ok", pop.okWindow.transform);
        pop.txtwindows = new PopTxt[3];
        for (int i = 0; i < pop.txtwindows.Length; i++)
        {
            pop.txtwindows[i] = Add<PopTxt>("txt" + i, popRoot.transform, false);
            pop.txtwindows[i].bg = (RectTransform)pop.txtwindows[i].transform;
            pop.txtwindows[i].txt = Txt("txt", pop.txtwindows[i].transform);
        }

        SDKRec sdk = sdkRoot.AddComponent<SDKRec>();
        UpdateAPK3 update = sdkRoot.AddComponent<UpdateAPK3>();
        update.enabled = false;
        update.sdk = sdk;

        cv.AddComponent<Canvas>();
        Login login = cv.AddComponent<Login>();
        login.enabled = false;
        login.update = update;
        login.sdk = sdk;
        Transform page = Go("login", cv.transform).transform;
        login.versionInfo = Txt("versionInfo", page);
        login.quickServerNamet = Txt("serverName", page);
        login.quickServerHuobaoIMG = Add<Image>("huobao", page);
        login.quickAccount = Txt("account", page);
        login.enterBtnObj = Btn("enterBtn", page, login.enterBtn);
        Btn("serverListBtn", page, login.serverListBtn);
        Btn("openLoginTypeBtn", page, login.openLoginTypeBtn);

        login.selLoginType = Go("selLoginType", cv.transform, false);
        Transform bg = Go("bg", login.selLoginType.transform).transform;
        Btn("yk", bg, login.youkeLogin);
        Go("d3", bg);
        Btn("switchAcountBtn", bg, login.switchAcountBtn);
        Btn("openRegist", bg, login.openRegist);

        login.normalLoginObj = Go("normalLogin", cv.transform, false);
        Transform normal = login.normalLoginObj.transform;
        login.nameinput = Field("nameinput", normal);
        login.passinput = Field("passinput", normal);
        login.passinput.contentType = InputField.ContentType.Password;
        login.loginbtn = Btn("loginBtn", normal, login.loginBtn);

        login.registobj = Go("regist", cv.transform, false);
        Transform form = login.registobj.transform;
        login.registName = Field("registName", form);
        login.registPass = Field("registPass", form);
        login.registPass2 = Field("registPass2", form);
        login.registPass.contentType = login.registPass2.contentType = InputField.ContentType.Password;
        regist check = form.gameObject.AddComponent<regist>();
        check.zh = login.registName;
        check.mima1 = login.registPass;
        check.mima2 = login.registPass2;
        check.zhError = Txt("zhError", form, "账号已被注册");
        check.mimaError = Txt("mimaError", form, "密码长度最少6位");
        check.mimaError2 = Txt("mimaError2", form, "两次输入密码不一致");
        check.submitBtn = Btn("registBtn", form, login.registBtn).GetComponent<Button>();
        check.zh.onValueChanged.AddListener(s => check.onChangeZH());
        check.zh.onEndEdit.AddListener(s => check.SubmitEventZhang());
        check.mima1.onValueChanged.AddListener(s => check.onMimaChange1());
        check.mima2.onValueChanged.AddListener(s => check.onMimaChange2());

        login.gonggao = Txt("gonggaoTxt", Go("gongao", cv.transform, false).transform);

        login.nvpusel = Add<DuiBai>("nvpusel", cv.transform);
        login.nvpusel.gameObject.AddComponent<Animator>();
        login.nvpusel.duipaiParent = Go("dlg", login.nvpusel.transform, false);
        login.nvpusel.duibai = Txt("say", login.nvpusel.duipaiParent.transform);
        login.nvpusel.duibaiStrs = new string[0];

        ServerListWindow list = login.serverlist = Add<ServerListWindow>("serverList", cv.transform, false);
        list.l = login;
        list.serverlist = Add<Pack>("list", list.transform);
        list.serverlist.gameObject.AddComponent<ScrollRect>().horizontal = false;
        list.serverlist.content = (RectTransform)Go("content", list.serverlist.transform).transform;
        list.serverlist.templateResPath = string.Empty;
        list.serverlist.itemtemplate = Go("item", list.serverlist.transform);
        PackElement_severSel item = list.serverlist.itemtemplate.AddComponent<PackElement_severSel>();
        item.infoview = ServerView("server", item.transform, list);
        list.preUseServer1 = ServerView("preUseServer", page, list);

        MyUpdateInfo info = Add<MyUpdateInfo>("update", cv.transform);
        info.update = update;
        info.loginscript = login;
        info.sdk = sdk;
        info.err = Txt("err", info.transform);
        info.info = Txt("info", info.transform);
        info.process = Add<Text>("process", info.transform);

        popRoot.SetActive(true);
        sdkRoot.SetActive(true);
        cv.SetActive(true);
    }

    static ServerInfoView ServerView(string name, Transform parent, ServerListWindow list)
    {
        ServerInfoView v = Add<ServerInfoView>(name, parent);
        v.listwindow = list;
        v.lightimg = Add<Image>("light", v.transform);
        v.huobao = Add<Image>("huobao", v.transform);
        v.nametxt = Txt("name", v.transform);
        return v;
    }
}
