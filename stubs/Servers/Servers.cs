// Stand-in for the game's servers, which are not part of the checkout and are not rebuilt: the update
// server (HTTP) and the login and game servers (TCP, MultiThreadNet's frame: 8 zero bytes, command and
// body length as big-endian int32, protobuf body), all on 127.0.0.1, answering each request of the
// start path from a small in-memory store of accounts and players. The jobs after init are answered by the
// handlers in the other files of this folder, one file a part of the game.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Serialization;
using LitJson;
using ProtoBuf;
using talrono.evderex;

public partial class Servers
{
    /// <summary>
    /// The game server's port; the update URL, the login address and port and the protocol version come
    /// from the client's &lt;appChild&gt;.xml, and the game server stands at the login server's address.
    /// </summary>
    public const int GamePort = 18302;
    const int ServerID = 1;

    public readonly GameVersionInfo app;
    /// <summary>
    /// The appID that the update server's appversion.txt names; the shipped value is the client's own, so a
    /// start skips the new app. A higher one makes the client download the new app file (&lt;appChild&gt;.apk,
    /// the game's data folder packed) before anything else. Set here, or with "appid &lt;n&gt;" on the console.
    /// </summary>
    public int appID;
    readonly string web, www, data;
    readonly Dictionary<string, string> accounts = new Dictionary<string, string>();   // name -> password
    readonly Dictionary<string, string> passes = new Dictionary<string, string>();     // game-server pass -> account
    readonly Dictionary<string, Player> players = new Dictionary<string, Player>();    // account -> player
    int nextID = 1000;
    HttpListener http;
    TcpListener login, game;

    /// <summary>A player's stored data; link is the game server link it entered on, for the pushes.</summary>
    public partial class Player { public GameInitInfo data; public ResTollgateInfo tollgates = new ResTollgateInfo(); public Link link; }

    /// <summary>The stored player of an account, or null.</summary>
    public Player PlayerOf(string account)
    {
        lock (this)
            return players.TryGetValue(account, out Player p) ? p : null;
    }

    public static void Main(string[] args)
    {
        Servers s = Start(args.Length > 0 ? args[0] : DataDir());
        Console.WriteLine("update " + s.app.updateUrl + ", login " + s.app.loginIP + ":" + s.app.loginPort + ", game " + s.app.loginIP + ":" + GamePort + " (type quit to stop)");
        string line;
        while ((line = Console.ReadLine()) != null && line != "quit")
            if (line.StartsWith("appid ") && int.TryParse(line.Substring(6), out int id))
                s.appID = id;
        s.Stop();
    }

    /// <summary>The data folder shipped with the game (002_talrono/data), found upwards from this program.</summary>
    public static string DataDir()
    {
        for (var d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
            if (Directory.Exists(Path.Combine(d.FullName, "002_talrono/data")))
                return Path.Combine(d.FullName, "002_talrono/data");
        throw new DirectoryNotFoundException("002_talrono/data");
    }

    Servers(string data)
    {
        string useapp = File.ReadAllText(Path.Combine(data, "StreamingAssets/useappchild.xml"));
        string child = ((UseAppChild)new XmlSerializer(typeof(UseAppChild)).Deserialize(new StringReader(useapp))).appChild;
        using (var f = File.OpenRead(Path.Combine(data, "StreamingAssets", child + ".xml")))
            app = (GameVersionInfo)new XmlSerializer(typeof(GameVersionInfo)).Deserialize(f);
        this.data = data;
        web = Path.Combine(AppContext.BaseDirectory, "web");
        www = Path.Combine(AppContext.BaseDirectory, "www");
        Publish(data, Path.Combine(www, "res", app.resChild));
        appID = app.appID;
        string apk = Path.Combine(www, "app", app.appChild, app.appChild + ".apk");
        Directory.CreateDirectory(Path.GetDirectoryName(apk));
        File.Delete(apk);
        ZipFile.CreateFromDirectory(data, apk);
    }

    /// <summary>
    /// Makes the asset bundles from the data folders as the client names them (ResLoader.getABName: a
    /// folder of ResDefine.bigResDir is one bundle, any other file is a bundle of its own) plus the Lua
    /// scripts' luazip, and lists them in resversion.txt, versioned by the newest data file.
    /// </summary>
    static void Publish(string data, string dir)
    {
        if (Directory.Exists(dir))
            Directory.Delete(dir, true);
        Directory.CreateDirectory(dir);
        string res = Path.Combine(data, "res"), lua = Path.Combine(data, "Lua");
        string[] files = Directory.GetFiles(res, "*", SearchOption.AllDirectories);
        DateTime newest = files.Concat(Directory.GetFiles(lua, "*", SearchOption.AllDirectories)).Max(File.GetLastWriteTimeUtc);
        foreach (string f in files)
        {
            string path = Path.ChangeExtension(Path.GetRelativePath(res, f), null).Replace('\\', '/').ToLower();
            string top = path.Split('/')[0];
            string ab = ResDefine.bigResDir.Contains(top) ? top : path.Replace("/", string.Empty);
            using (ZipArchive z = ZipFile.Open(Path.Combine(dir, ab), File.Exists(Path.Combine(dir, ab)) ? ZipArchiveMode.Update : ZipArchiveMode.Create))
                z.CreateEntryFromFile(f, Path.GetFileName(f));
        }
        ZipFile.CreateFromDirectory(lua, Path.Combine(dir, ResDefine.luazipname));
        var info = new GameResVersionInfo { resVersionID = (int)new DateTimeOffset(newest).ToUnixTimeSeconds() };
        foreach (string f in Directory.GetFiles(dir))
        {
            byte[] b = File.ReadAllBytes(f);
            var crc = new CRCApp.CRC32();
            crc.Crc(b, 0, b.Length);
            info.list.Add(Path.GetFileName(f), new resfileInfo(Path.GetFileName(f), crc.Value, b.Length, resfileInfo.firstOrder));
        }
        info.saveTodir(dir);
    }

    public static Servers Start(string data)
    {
        var s = new Servers(data);
        s.http = new HttpListener();
        s.http.Prefixes.Add(s.app.updateUrl.TrimEnd('/') + "/");
        s.http.Start();
        Run(() =>
        {
            while (true)
            {
                HttpListenerContext c = s.http.GetContext();
                Run(() => s.Serve(c));
            }
        });
        s.login = s.Listen(s.app.loginPort, s.OnLogin);
        s.game = s.Listen(GamePort, s.OnGame);
        return s;
    }

    public void Stop()
    {
        http.Close();
        login.Stop();
        game.Stop();
    }

    /// <summary>On a thread of its own; a link or listener that closes ends it quietly, anything else is printed.</summary>
    static void Run(Action a)
    {
        new Thread(() =>
        {
            try { a(); }
            catch (Exception e) { if (!(e is SocketException || e is HttpListenerException || e is ObjectDisposedException || e is IOException)) Console.WriteLine(e); }
        }) { IsBackground = true }.Start();
    }

    // ---- update server: the static web files, the published bundles with resversion.txt, the app with its
    // appversion.txt ("name;appID;size")

    void Serve(HttpListenerContext c)
    {
        string path = Uri.UnescapeDataString(c.Request.Url.AbsolutePath).TrimStart('/');
        if (path == "app/" + app.appChild + "/appversion.txt")
        {
            Console.WriteLine("[update] GET /" + path);
            var apk = new FileInfo(Path.Combine(www, "app", app.appChild, app.appChild + ".apk"));
            c.Response.Close(System.Text.Encoding.UTF8.GetBytes(apk.Name + ";" + appID + ";" + apk.Length), false);
            return;
        }
        string file = File.Exists(Path.Combine(www, path)) ? Path.Combine(www, path) : Path.Combine(web, path);
        Console.WriteLine("[update] GET /" + path + (File.Exists(file) ? string.Empty : " 404"));
        if (!File.Exists(file))
        {
            c.Response.StatusCode = 404;
            c.Response.Close();
            return;
        }
        c.Response.Close(File.ReadAllBytes(file), false);
    }

    // ---- login and game servers

    public class Link
    {
        public readonly TcpClient client;
        public string account;
        public Link(TcpClient c) { client = c; }

        public void Send<T>(eCommand cmd, T msg)
        {
            var ms = new MemoryStream();
            Serializer.Serialize(ms, msg);
            byte[] b = MultiThreadNet.writeFrame((int)cmd, ms.GetBuffer(), (int)ms.Length);
            client.GetStream().Write(b, 0, b.Length);
        }
    }

    TcpListener Listen(int port, Action<Link, eCommand, MemoryStream> handle)
    {
        var l = new TcpListener(IPAddress.Parse(app.loginIP), port);
        l.Start();
        Run(() =>
        {
            while (true)
            {
                var k = new Link(l.AcceptTcpClient());
                Run(() => { using (k.client) Receive(k, handle); });
            }
        });
        return l;
    }

    /// <summary>Until the client closes the link (readFrame's EndOfStreamException ends the thread quietly).</summary>
    void Receive(Link k, Action<Link, eCommand, MemoryStream> handle)
    {
        Stream s = k.client.GetStream();
        while (true)
        {
            int msgid;
            byte[] body = MultiThreadNet.readFrame(s, out msgid);
            var cmd = (eCommand)msgid;
            Console.WriteLine("[" + ((IPEndPoint)k.client.Client.LocalEndPoint).Port + "] " + cmd);
            lock (this)
                handle(k, cmd, new MemoryStream(body));
        }
    }

    void OnLogin(Link k, eCommand cmd, MemoryStream body)
    {
        switch (cmd)
        {
            case eCommand.reqProtoVersion:
                k.Send(eCommand.resProtoVersion, new ProtoVersion { oporatype = app.protoType, version = app.protoVersion, isBaiMingDan = false });
                break;
            case eCommand.reqServerList:
                var list = new ResServerList();
                list.list.Add(new ServerInfo { name = "本机", isHuobao = false, serverip = app.loginIP, serverPort = GamePort, serverID = ServerID, isDefault = true });
                k.Send(eCommand.resServerList, list);
                break;
            case eCommand.reqRegistCheckZH:
            {
                var a = Serializer.Deserialize<CommonCMD>(body);
                k.Send(eCommand.resRegistCheckZH, new CommonCMD { attachInfo = accounts.ContainsKey(a.attachInfo ?? string.Empty) ? "账号已存在" : "OK" });
                break;
            }
            case eCommand.REGISTER:
            {
                var a = Serializer.Deserialize<Account>(body);
                bool taken = accounts.ContainsKey(a.name);
                if (!taken)
                    accounts.Add(a.name, a.password);
                k.Send(eCommand.REGISTER, new CommonCMD { err_code = taken ? eErrorCode.USERNAME_REPEAT : eErrorCode.OK, attachInfo = taken ? "账号已存在" : "OK" });
                break;
            }
            case eCommand.LOGIN:
            {
                var a = Serializer.Deserialize<Account>(body);
                string pw;
                string re = !accounts.TryGetValue(a.name, out pw) ? "registUserInfo" : pw != a.password ? "密码错误" : "OK";
                k.account = re == "OK" ? a.name : null;
                k.Send(eCommand.LOGIN, new ResLogin { errorInfo = re });
                break;
            }
            case eCommand.QuickLogin:
            {
                string name = "guest" + nextID++, pw = new Random().Next(100000, 999999).ToString();
                accounts.Add(name, pw);
                k.Send(eCommand.LOGIN, new ResLogin { errorInfo = "quick", name = name, password = pw });
                break;
            }
            case eCommand.reqSelectServer:
            {
                var r = Serializer.Deserialize<ReqSelectServer>(body);
                string pass = "error";
                if (k.account != null && r.serverID == ServerID)
                    passes[pass = Guid.NewGuid().ToString("N")] = k.account;
                k.Send(eCommand.resSelectServer, new ResSelectServer { pass = pass });
                break;
            }
        }
    }

    void OnGame(Link k, eCommand cmd, MemoryStream body)
    {
        Player p = null;
        if (k.account != null)
            players.TryGetValue(k.account, out p);
        switch (cmd)
        {
            case eCommand.reqGameServerPass:
            {
                var r = Serializer.Deserialize<ReqGameServerPass>(body);
                if (!passes.Remove(r.pass ?? string.Empty, out k.account))
                {
                    k.client.Close();
                    return;
                }
                k.Send(eCommand.resGameServerPass, new ResGameServerPass { isFristEnter = !players.ContainsKey(k.account) });
                if (players.TryGetValue(k.account, out p))
                    p.link = k;
                break;
            }
            case eCommand.reqCreatePlayer:
            {
                var r = Serializer.Deserialize<ReqCreatePlayer>(body);
                bool taken = false;
                foreach (Player o in players.Values)
                    taken |= o.data.playerinfo.name == r.name;
                if (p != null || taken)
                {
                    k.Send(eCommand.resCreatePlayer, new ResCreatePlayer { isReapeate = taken, isFeifa = false, otherErrorInfo = taken ? "名字重复" : "角色已存在" });
                    break;
                }
                p = new Player { data = NewPlayer(r, (nextID++).ToString()) };
                p.data.openedTollgateIndex = Rows("tollgate").Count;   // every stage shipped is open
                NewTasks(p);
                NewEventsPlayer(p);
                players.Add(k.account, p);
                p.link = k;
                var pi = p.data.playerinfo;
                k.Send(eCommand.resCreatePlayer, new ResCreatePlayer { isReapeate = false, isFeifa = false, otherErrorInfo = string.Empty, roleID = pi.roleID, createTime = pi.createTime, playerName = pi.name });
                break;
            }
            case eCommand.reqGameInit:
                if (p != null)
                {
                    ShopInit(p);
                    DatesLeft(p);
                    k.Send(eCommand.resgameInit, p.data);
                }
                break;
            case eCommand.reqTollgateInfo:
                if (p != null)
                    k.Send(eCommand.resTollgateInfo, p.tollgates);
                break;
            default:
                if (p != null)
                    foreach (Func<Link, Player, eCommand, MemoryStream, bool> h in new Func<Link, Player, eCommand, MemoryStream, bool>[] { OnMainPage, OnCompanion, OnStages, OnFights, OnShop, OnRoles, OnEvents })
                        if (h(k, p, cmd, body))
                            break;
                break;
        }
    }

    /// <summary>The rows of a config table the game ships (data/res/Config/&lt;table&gt;.json).</summary>
    public JsonData Rows(string table)
    {
        return JsonMapper.ToObject(File.ReadAllText(Path.Combine(data, "res/Config", table + ".json")));
    }

    /// <summary>The row of a config table with the given key, or null.</summary>
    public JsonData Row(string table, int key)
    {
        foreach (JsonData r in Rows(table))
            if ((int)r["key"] == key)
                return r;
        return null;
    }

    /// <summary>Takes a number of a pack item from a stored player; false, and nothing taken, when it holds fewer.</summary>
    public bool TakeFromPack(Player p, int key, int number)
    {
        PackCommodity pc = p.data.pack.commoditys.Find(x => x.commodityKey == key);
        if (pc == null || number <= 0 || pc.number < number)
            return false;
        pc.number -= number;
        if (pc.number == 0)
            p.data.pack.commoditys.Remove(pc);
        return true;
    }

    /// <summary>The number of a globalSet row (the client's gameconfig).</summary>
    public int Global(string key)
    {
        foreach (JsonData r in Rows("globalSet"))
            if ((string)r["key"] == key)
                return (int)r["number"];
        throw new KeyNotFoundException(key);
    }

    /// <summary>
    /// Adds an award to a stored player as the client's Pack.addCommodity adds it to its copy: negative keys
    /// are currencies, shards (SP) go to the role, equipment (ZB) to the equipment counts, a skin (PF) to the
    /// role that owns it, anything else to the pack.
    /// </summary>
    public void Award(Player p, int key, int number)
    {
        talrono.evderex.PlayerInfo pi = p.data.playerinfo;
        switch (key)
        {
            case -1: pi.gongde += number; return;
            case -2: pi.zuanshi += number; return;
            case -3: pi.renqiquannum += number; return;
            case -4: pi.tili += number; return;
            case -5: pi.tiaoZhanJuan += number; return;
            case -6: pi.jingli += number; return;
            case -7: pi.saodangJuan += number; return;
            case -8: pi.linggan += number; return;
        }
        if (key < 0)
            return;
        JsonData c = Row("commodity", key);
        string type = c != null && c.ContainsKey("type") ? (string)c["type"] : null;
        if (type == "SP")
        {
            talrono.evderex.RoleInfo r = p.data.rolelist.rolelist.Find(x => x.key == key);
            if (r == null)
                p.data.rolelist.rolelist.Add(r = new talrono.evderex.RoleInfo { key = key, lv = 1, roleStar = -1, pinjie = 0, dateRemainSecond = -2, xieZhanRoleKey = -1 });
            r.suiPianCount += number;
        }
        else if (type == "ZB")
        {
            JsonData e = Row("equip", key);
            (e["equiptype"].ToString() == "1" ? p.data.zhuangbeiDataNan : p.data.zhuangbeiDataNv)[(int)e["order"] - 1].numberList[(int)e["type"] - 1] += number;
        }
        else if (type == "PF")
            p.data.rolelist.rolelist.Find(x => x.key.ToString() == (string)c["charmtype"])?.ownPifuList.Add(key);
        else
        {
            PackCommodity pc = p.data.pack.commoditys.Find(x => x.commodityKey == key);
            if (pc == null)
                p.data.pack.commoditys.Add(pc = new PackCommodity { commodityKey = key });
            pc.number += number;
        }
    }

    /// <summary>A new player's stored data, in the form the init reply carries it.</summary>
    static GameInitInfo NewPlayer(ReqCreatePlayer r, string roleID)
    {
        var d = new GameInitInfo
        {
            playerinfo = new talrono.evderex.PlayerInfo { name = r.name, roleID = roleID, iconres = r.iconres, tili = 60, jingli = 60, tiaoZhanJuan = 5, createTime = DateTimeOffset.Now.ToUnixTimeMilliseconds() },
            rolelist = new RoleList(),
            pack = new MyPack(),
            selNvPu = r.selNvPu,
            duanwei = 1,
            vipinfo = new ResVipInfo { vipkey = 1, remainDays = 0 },
        };
        for (int i = 0; i < 11; i++)
        {
            var nan = new ZhaungbeiSPGroup();
            var nv = new ZhaungbeiSPGroup();
            nan.numberList.AddRange(new int[6]);
            nv.numberList.AddRange(new int[6]);
            d.zhuangbeiDataNan.Add(nan);
            d.zhuangbeiDataNv.Add(nv);
        }
        d.qiandaoBaoXiangStates.AddRange(new bool[3]);
        return d;
    }
}
