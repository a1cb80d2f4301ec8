using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Reaches the logged-in state as a player does (tests/StartTests.cs): a guest login, the server select and
// the entry, until DataManager.hasInitEnd, against the one set of stand-in servers the tests share.
public static class Game
{
    public static readonly Servers servers;
    static Game() { servers = Servers.Start(Servers.DataDir()); }

    /// <summary>A scene object with a RectTransform under parent (a root when null).</summary>
    public static GameObject Go(string name, Transform parent, bool active = true)
    {
        var go = new GameObject(name);
        go.AddComponent<RectTransform>();
        if (parent != null) go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }
    public static T Add<T>(string name, Transform parent, bool active = true) where T : Component { return Go(name, parent, active).AddComponent<T>(); }

    /// <summary>PopWindow's select window as the scenes' PopWindow gives it: its text, OK and cancel, closed.</summary>
    public static GameObject SelectWindow()
    {
        GameObject select = PopWindow.self.selectWindow = Go("selectWindow", PopWindow.self.transform, false);
        Add<Text>("des", Go("img", select.transform).transform).text = string.Empty;
        Add<Button>("ok", select.transform);
        Add<Button>("cancel", select.transform);
        return select;
    }

    public static void Do(params string[] commands) { foreach (string c in commands) Player.Command(c); }

    /// <summary>Launch with no saved account: the login page is ready when it offers the ways to log in.</summary>
    public static void Launch()
    {
        PlayerPrefs.DeleteKey("acount");
        PlayerPrefs.DeleteKey("pass");
        Player.Start();
        Assert.True(HeadlessLoop.RunUntil(() => GameObject.Find("LoginCV/selLoginType/bg/yk") != null, 30));
    }

    /// <summary>A new guest enters the game; the server's stored player is returned.</summary>
    public static Servers.Player Enter()
    {
        Launch();
        Do("press yk", "press serverListBtn");
        Assert.True(HeadlessLoop.RunUntil(() => PlayerPrefs.HasKey("acount") && GameObject.Find("server") != null && GameObject.Find("PopWindow/wait") == null, 10));
        Do("press server", "press enterBtn");
        Assert.True(HeadlessLoop.RunUntil(() => DataManager.hasInitEnd, 10));
        return servers.PlayerOf(DataManager.playerinfo.account);
    }

    /// <summary>The device's clock (this machine's local time) shows the given hour, null its own: the zone is moved.</summary>
    public static void Clock(int? hour)
    {
        int off = hour == null ? 0 : ((hour.Value - DateTime.UtcNow.Hour) % 24 + 36) % 24 - 12;
        Environment.SetEnvironmentVariable("TZ", hour == null ? null : "Etc/GMT" + (off > 0 ? "-" : "+") + Math.Abs(off));
        TimeZoneInfo.ClearCachedData();
    }

    /// <summary>The same player enters again, so the init carries what the store now holds.</summary>
    public static void Reenter()
    {
        Player.Start();
        Assert.True(HeadlessLoop.RunUntil(() => GameObject.Find("LoginCV/login/serverName")?.GetComponent<Text>().text == "本机" && GameObject.Find("PopWindow/wait") == null, 30));
        Do("press enterBtn");
        Assert.True(HeadlessLoop.RunUntil(() => DataManager.hasInitEnd, 10));
    }
}
