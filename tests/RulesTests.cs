/*
 * Checks one rule per test: a file's CRC and size, unzipping an archive into its folders or
 * reporting an error, config rows built from JSON, a guide step's save-and-load round trip, and
 * the unlock state left after login syncs stage records. The last test writes static DataManager
 * state and saved unlocks, so it shares globals with other code instead of using fresh objects.
 */
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using LitJson;
using talrono.evderex;
using UnityEngine;
using Xunit;

public class RulesTests
{
    [Fact]
    public void FileCrcIsTheZipCrc32()
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, "123456789");
        int size;
        // 0xCBF43926 is the standard CRC-32 check value for the nine ASCII bytes "123456789", and
        // size reports that byte count.
        Assert.Equal(0xCBF43926u, new CRCFileCalculate().getCRC(file, out size));
        Assert.Equal(9, size);
    }

    [Fact]
    public void UnZipFileKeepsFoldersAndReportsNoError()
    {
        string dir = Directory.CreateTempSubdirectory().FullName;
        using (var zs = new ZipOutputStream(File.Create(dir + "/lua.zip")))
        {
            // The entry's name holds two folder levels, so unzipping must create both directories
            // before writing the file.
            zs.PutNextEntry(new ZipEntry("Lua/logic/common.lua"));
            byte[] b = Encoding.UTF8.GetBytes("init()");
            zs.Write(b, 0, b.Length);
        }
        string error;
        ZipUnitl.UnZipFile(dir + "/lua.zip", dir, out error);
        Assert.Null(error);
        Assert.Equal("init()", File.ReadAllText(dir + "/Lua/logic/common.lua"));
    }

    [Fact]
    public void UnZipFileOfMissingZipGivesError()
    {
        string error;
        ZipUnitl.UnZipFile(Path.Combine(Path.GetTempPath(), "no-such.zip"), Path.GetTempPath(), out error);
        Assert.False(string.IsNullOrEmpty(error));
    }

    [Fact]
    public void ConfigRowFieldsConvertFromJsonValuesAndText()
    {
        // The row's fields arrive as a number, a numeric string, a float and text; the card list
        // mixes an ASCII comma with a full-width one, and both split it, while the empty number
        // text becomes 0.
        var row = new poolConfig(JsonMapper.ToObject("{\"key\":7,\"type\":\"2\",\"weight\":3.0,\"cardBag\":\"1,2，3\",\"number\":\"\"}"));
        Assert.Equal((7, 2, 3), (row.key, row.type, row.weight));
        Assert.Equal(new[] { 1, 2, 3 }, row.cardBag);
        Assert.Equal(0, row.number);
        var row2 = new commodityConfig(JsonMapper.ToObject("{\"name\":\"体力\",\"source\":[-4,10,-2]}"));
        Assert.Equal("体力", row2.name);
        Assert.Equal(new[] { -4, 10, -2 }, row2.source);
    }

    [Fact]
    public void GuideStepSavesAndLoadsBack()
    {
        var step = new CubeData { centerSize = new Vector2(10, 20), centerPos = new Vector2(1, 2), txt = "点这里",
            txtPos = new Vector2(3, 4), txtSize = new Vector2(5, 6), backAlpha = 0.5f, lightbg = "bg1" };
        // Fields never set before saving come back as their defaults: hasIMG false, wbtxt null.
        CubeData back = CubeData.deser(step.ser());
        Assert.Equal((10f, 20f, 1f, 2f), (back.centerSize.x, back.centerSize.y, back.centerPos.x, back.centerPos.y));
        Assert.Equal(("点这里", 5f, 0.5f, "bg1"), (back.txt, back.txtSize.x, back.backAlpha, back.lightbg));
        Assert.False(back.hasIMG);
        Assert.Null(back.wbtxt);
    }

    [Fact]
    public void TollgateSyncLeavesTheStateLoginAccepts()
    {
        // The saved unlocks are read per account, so an account is set first.
        DataManager.playerinfo = new PlayerInfo { account = "rules" };
        DataManager.desTollgateIndex = 2;
        var info = new ResTollgateInfo();
        info.tollgateInfo.Add(new TollgateInfo { tollgateindex = 0, score = (int)TollgateScoreType.good });
        info.tollgateInfo.Add(new TollgateInfo { tollgateindex = 1, score = (int)TollgateScoreType.normal });
        // Stage 2 is saved locally before the sync, whose records cover only stages 0 and 1.
        TollgateMGR.saveUnlock(2, UnLockType.good, true, false);
        LoginMSG.syncTollgateInfo(info);
        Assert.NotEqual(UnlockState.hasUnlock, TollgateMGR.loadUnlock(1));
        Assert.Equal(UnlockState.hasUnlock, TollgateMGR.loadUnlock(2));
        Assert.Equal(UnlockState.hasUnlock, TollgateMGR.loadUnlock(3));
    }
}
