/*
 * Runs Lua through LuaMGR as the game does: each test writes a script under LuaConst.luaResDir,
 * loads it with dofile, then calls one of its functions with callFunc. The tests then check the C#
 * statics that the script changed through the generated wraps. They cover reading and setting
 * DataManager fields, the arguments C# passes, reflection through lucall, and how Lua errors come
 * back as LuaException with the file and line.
 */
using System.IO;
using LuaInterface;
using UnityEngine;
using Xunit;

// The Lua runtime as the program starts it: LuaMGR.Init once, then LuaMGR.dofile / callFunc on files in
// the persistent Lua folder.
public class LuaTests
{
    static void LoadLua(string name, string code)
    {
        // Init runs before every load, so these tests expect it to be callable more than once.
        LuaMGR.Init();
        string dir = Path.Combine(LuaConst.luaResDir, "test");
        Directory.CreateDirectory(dir);
        // The file is overwritten on each run; dofile then takes the path relative to luaResDir
        // without the extension, so "test/wraps" loads the file just written.
        File.WriteAllText(Path.Combine(dir, name + ".lua"), code);
        LuaMGR.dofile("test/" + name);
    }

    [Fact]
    public void LuaReadsAndSetsGameValuesThroughTheWraps()
    {
        DataManager.gameconfig = new GameConfig();
        DataManager.playerinfo = new PlayerInfo();
        DataManager.playerinfo.fightorder = 3;
        DataManager.playerinfo.name = "few";
        LoadLua("wraps", @"
function wrapsTest()
  local p = DataManager.playerinfo
  p.fightorder = p.fightorder + DataManager.gameconfig.maxTili
  DataManager.gameconfig.maxTili = 99
  DataManager.selServerName = p.name .. '@lua'
  DataManager.isReLogin = PlayerInfo.maxTili == 99
  local d = PlayerData.New()
  d.zuanshi = 7
  DataManager.selServerID = d.zuanshi
end");
        LuaMGR.callFunc("wrapsTest");
        // 63 is 3 plus the maxTili of a new GameConfig, so the test expects that default to be 60.
        Assert.Equal(63, DataManager.playerinfo.fightorder);
        Assert.Equal(99, DataManager.gameconfig.maxTili);
        Assert.Equal("few@lua", DataManager.selServerName);
        // The script reads PlayerInfo.maxTili after setting gameconfig.maxTili to 99, so this
        // checks that the static on PlayerInfo reflects that value.
        Assert.True(DataManager.isReLogin);
        Assert.Equal(7, DataManager.selServerID);
    }

    [Fact]
    public void LuaFunctionGetsTheArgumentsCSharpPasses()
    {
        DataManager.playerinfo = new PlayerInfo();
        LoadLua("args", @"
args = {}
function args.show(n, s, p)
  DataManager.selServerName = s .. n .. tostring(p == DataManager.playerinfo)
end");
        // "abc" .. 5 gives "abc5"; the "true" shows that the PlayerInfo passed in compares equal
        // to DataManager.playerinfo inside Lua.
        LuaMGR.callFunc("args.show", 5, "abc", DataManager.playerinfo);
        Assert.Equal("abc5true", DataManager.selServerName);
    }

    [Fact]
    public void LucallCallFuncInvokesTheNamedMethod()
    {
        GameObject go = new GameObject("target");
        LoadLua("reflect", @"
function reflectTest(go)
  lucall.callFunc(go, 'SetActive', false)
end");
        LuaMGR.callFunc("reflectTest", go);
        Assert.False(go.activeSelf);
    }

    [Fact]
    public void LuaErrorComesBackAsExceptionNamingIt()
    {
        LoadLua("fail", @"
function failTest() error('lua side failure') end
function okTest() DataManager.selServerID = 41 end");
        LuaException e = Assert.Throws<LuaException>(() => LuaMGR.callFunc("failTest"));
        Assert.Contains("fail.lua:2: lua side failure", e.Message);
        // After the error, the same runtime must still run other functions.
        LuaMGR.callFunc("okTest");
        Assert.Equal(41, DataManager.selServerID);
    }

    [Fact]
    public void WrapRejectingItsArgumentsRaisesTheLuaError()
    {
        LoadLua("badargs", @"
function badArgsTest() local c = GameConfig.New(1) end");
        LuaException e = Assert.Throws<LuaException>(() => LuaMGR.callFunc("badArgsTest"));
        // GameConfig.New takes no argument here, so the wrap raises a Lua error that names the
        // constructor.
        Assert.Contains("badargs.lua:2: invalid arguments to ctor method: GameConfig.New", e.Message);
    }
}
