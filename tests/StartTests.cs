/*
 * Drives the client's start through its own UI: Game.Do sends press and type commands to named
 * objects in order, and HeadlessLoop.RunUntil runs frames until a condition holds or its limit
 * passes. Tests begin with Launch or with Player.Start, and the tests that start with Player.Start
 * also check what the update step left on disk. State carries between tests through the shared
 * servers object, PlayerPrefs, persistent data files and the static DataManager. Tests that change
 * a server setting or the reachability put it back in a finally block.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The game's start as a player takes it (the Player stand-in's scene, its commands and frame loop)
// against the stand-in servers on this machine.
[Collection("Net2")]
public class StartTests
{
    /// <summary>
    /// Taken once from Game.servers in the static constructor, so every test here works on the same
    /// server object, including the appID one test raises.
    /// </summary>
    static readonly Servers servers;
    static StartTests() { servers = Game.servers; }

    static void Launch() { Game.Launch(); }

    static void Do(params string[] commands) { Game.Do(commands); }

    /// <summary>
    /// Returns the Text of an active object found by that name or path, or null when none is found.
    /// The search runs twice. It throws if the object has no Text component.
    /// </summary>
    static string Shown(string text)
    {
        return GameObject.Find(text) == null ? null : GameObject.Find(text).GetComponent<Text>().text;
    }

    [Fact]
    public void UpdateFetchesAndInstallsAChangedBundle()
    {
        // A config that differs from the served one is written and the recorded resource versions
        // are deleted. Both asserts then pass only if the update step replaced the file and
        // recorded it.
        string config = Path.Combine(Application.persistentDataPath, "config");
        File.WriteAllText(config, "old");
        File.Delete(Path.Combine(Application.persistentDataPath, "resversion.txt"));
        Player.Start();
        // The limit of 30 is higher than the 10 used after Launch, because this wait also covers
        // the update step.
        Assert.True(HeadlessLoop.RunUntil(() => UnityEngine.Object.FindObjectOfType<Login>() is Login l && l.enabled, 30));
        Assert.Equal(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "www/res", servers.app.resChild, "config")), File.ReadAllBytes(config));
        Assert.True(GameResVersionInfo.readFromPersistent().list.ContainsKey("config"));
    }

    [Fact]
    public void RegisterThenLogIn()
    {
        Launch();
        // TickCount modulo 100000 keeps the suffix to at most five digits. For example, 1234567
        // gives r34567, which varies between runs.
        string name = "r" + Environment.TickCount % 100000;
        Do("press openRegist", "type registName " + name, "type registPass pw1234", "type registPass2 pw1234", "press registBtn");
        Assert.True(HeadlessLoop.RunUntil(() => Shown("okWindow/img/des") == "注册成功", 10));
        Assert.Equal(name, DataManager.playerinfo.account);
    }

    // The register form's own checks: a short name is refused at once, a taken one shows its error after
    // the server's check, a free one clears it; a short password shows its hint; submit waits for two equal
    // passwords. The check's reply comes before the register's on the same link.
    [Fact]
    public void RegisterFormChecksTheAccountAndPasswords()
    {
        Launch();
        // The guest login creates an account, and its name is reused below as one the server
        // already knows.
        Do("press yk");
        Assert.True(HeadlessLoop.RunUntil(() => PlayerPrefs.HasKey("acount"), 10));
        string taken = DataManager.playerinfo.account;
        Launch();
        Do("press openRegist", "type registName abc");
        Text zhError = GameObject.Find("LoginCV/regist/zhError").GetComponent<Text>(), mimaError = GameObject.Find("LoginCV/regist/mimaError").GetComponent<Text>();
        Assert.True(HeadlessLoop.RunUntil(() => Shown("okWindow/img/des") == "账号长度最少4最多16", 10));
        Do("press ok", "type registName " + taken);
        Assert.True(HeadlessLoop.RunUntil(() => zhError.enabled, 10));
        Do("type registName f" + Environment.TickCount % 100000, "type registPass 12345");
        // Five characters show the hint with no wait, because this check runs in the form itself.
        Assert.True(mimaError.enabled);
        Do("type registPass 123456");
        // With six characters the hint clears, but the submit button stays off until the second
        // field matches.
        Assert.False(mimaError.enabled || GameObject.Find("LoginCV/regist/registBtn").GetComponent<Button>().interactable);
        Do("type registPass2 123456", "press registBtn");
        Assert.True(HeadlessLoop.RunUntil(() => Shown("okWindow/img/des") == "注册成功", 10));
        Assert.False(zhError.enabled);
    }

    // The update server names a higher appID: the client downloads the new app whole, then the start stops
    // at the install, which is the device's (off device it fails with the client's message).
    [Fact]
    public void AHigherAppIDDownloadsTheNewApp()
    {
        string apk = Path.Combine(Application.persistentDataPath, "newUpdate.apk");
        // One above the app's own appID makes the update server offer a newer app. The finally
        // block restores it so later starts see no app update.
        servers.appID = servers.app.appID + 1;
        try
        {
            Player.Start();
            // The message begins with the client's install error followed by the apk path, so the
            // download reached the install call.
            Assert.True(HeadlessLoop.RunUntil(() => Shown("LoginCV/update/err")?.StartsWith("安装程序出错:" + apk) == true, 30));
        }
        finally { servers.appID = servers.app.appID; }
        Assert.Equal(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "www/app", servers.app.appChild, servers.app.appChild + ".apk")), File.ReadAllBytes(apk));
    }

    // On a mobile network the client asks before the background download; declined, the start goes on.
    [Fact]
    public void DecliningTheMobileDownloadStillStartsTheGame()
    {
        // This is set before Player.Start so the client sees a mobile network when it reaches the
        // background download.
        Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
        try
        {
            PlayerPrefs.DeleteKey("acount");
            Player.Start();
            Assert.True(HeadlessLoop.RunUntil(() => GameObject.Find("PopWindow") != null, 10));
            Game.SelectWindow();
            Assert.True(HeadlessLoop.RunUntil(() => Shown("selectWindow/img/des") == "是否在移动网络中下载剩余资源？", 30));
            Do("press selectWindow/cancel");
            // The guest button showing means the login screen was reached even though the download
            // was declined.
            Assert.True(HeadlessLoop.RunUntil(() => GameObject.Find("LoginCV/selLoginType/bg/yk") != null, 30));
        }
        finally { Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; }
    }

    [Fact]
    public void WrongPasswordIsRefusedWithTheClientsMessage()
    {
        Launch();
        Do("press yk");
        // A guest account is made first, so the login below names an existing account and only the
        // password is wrong.
        Assert.True(HeadlessLoop.RunUntil(() => PlayerPrefs.HasKey("acount"), 10));
        Launch();
        Do("press switchAcountBtn", "type nameinput " + DataManager.playerinfo.account, "type passinput wrong", "press loginBtn");
        Assert.True(HeadlessLoop.RunUntil(() => Shown("okWindow/img/des") == "登录错误:密码错误", 10));
    }

    [Fact]
    public void GuestLogin()
    {
        Launch();
        Do("press yk");
        Assert.True(HeadlessLoop.RunUntil(() => PlayerPrefs.HasKey("acount"), 10));
        Assert.StartsWith("guest", DataManager.playerinfo.account);
        Assert.Equal(DataManager.playerinfo.account, Shown("LoginCV/login/account"));
    }

    [Fact]
    public void ServerSelectAndGameServerPass()
    {
        Launch();
        Do("press yk", "press serverListBtn");
        // The test waits for both the saved account and a listed server before choosing one.
        Assert.True(HeadlessLoop.RunUntil(() => PlayerPrefs.HasKey("acount") && GameObject.Find("server") != null, 10));
        Do("press server", "press enterBtn");
        // The login panel no longer being found marks entry into the game.
        Assert.True(HeadlessLoop.RunUntil(() => GameObject.Find("LoginCV/login") == null, 10));
    }

    [Fact]
    public void AGameServerThatCannotBeReachedEndsTheWait()
    {
        Launch();
        Do("press yk", "press serverListBtn");
        Assert.True(HeadlessLoop.RunUntil(() => PlayerPrefs.HasKey("acount") && GameObject.Find("server") != null && GameObject.Find("PopWindow/wait") == null, 10));
        // Binding to port 0 takes a free port from the system. Stopping the listener leaves that
        // port with nothing listening, so a connect to it is expected to fail.
        var closed = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        closed.Start();
        int port = ((System.Net.IPEndPoint)closed.LocalEndpoint).Port;
        closed.Stop();
        GameObject.Find("LoginCV").GetComponent<Login>().serverlist.useServer.info.serverPort = port;   // the listed server is down
        Do("press server", "press enterBtn");
        Assert.True(HeadlessLoop.RunUntil(() => Shown("okWindow/img/des") != null && Shown("okWindow/img/des").StartsWith("连接"), 10));
        // The wait popup must also close after the error, leaving the player on the login panel.
        Assert.True(HeadlessLoop.RunUntil(() => GameObject.Find("PopWindow/wait") == null, 2));
        Assert.NotNull(GameObject.Find("LoginCV/login"));
    }

    [Fact]
    public void FirstEntryCreatesThePlayer()
    {
        Launch();
        Do("press yk", "press serverListBtn");
        Assert.True(HeadlessLoop.RunUntil(() => PlayerPrefs.HasKey("acount") && GameObject.Find("server") != null, 10));
        // Any player created by this entry must have a crateTime no earlier than this moment, so a
        // stored older player fails the wait.
        long before = DateTimeOffset.Now.ToUnixTimeMilliseconds();
        Do("press server", "press enterBtn");
        Assert.True(HeadlessLoop.RunUntil(() => DataManager.playerinfo.crateTime >= before, 10));
        // The default name has the form a, digits, b, digits, for example a12b345.
        Assert.Matches("^a[0-9]+b[0-9]+$", DataManager.playerinfo.name);
    }

    [Fact]
    public void InitFillsDataManagerAndEndsTheStart()
    {
        Game.Enter();
        // The name from the first entry is kept to show that re-entry loads the same player rather
        // than creating another.
        string created = DataManager.playerinfo.name;
        Game.Reenter();   // again, with the saved account and server: the stored player is entered
        Assert.Equal(created, DataManager.playerinfo.name);
        Assert.Equal("yinv", DataManager.useNvPu);
        Assert.Equal(1, DataManager.vipInfo.vipkey);
        Assert.Empty(DataManager.myroles);
        // An array of three false values.
        Assert.Equal(new bool[3], DataManager.baoXiangLingquState);
        Assert.NotNull(DataManager.zhuangbeiData.getEquip(1, 1, 1).config);
        // GetSceneByName gives an invalid scene with a null name when no loaded scene has that
        // name, so this passes only once the login scene is unloaded.
        Assert.Null(SceneManager.GetSceneByName("login").name);
    }
}
