/*
 * Holds the player's resource counters and profile, which init fills from the server's PlayerInfo.
 * A static helper loads an icon sprite in a coroutine, and addZuanshi changes diamonds only if the
 * count stays non-negative, logging each attempt with TDGAItem. LikeItem pairs a commodity row
 * with a new flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerInfo
{
    public TDGAAccount tdgAcount;
    public string account = string.Empty;  //邮箱
    public ResValueRef tili = new ResValueRef(0);//体力
    public ResValueRef gongde =  new ResValueRef(0);//功德
    public ResValueRef zuanshi = new ResValueRef(0);//钻石
    public ResValueRef renQiJuan = new ResValueRef(0);//人气卷
    public ResValueRef tiaozhanjuan = new ResValueRef(0);//挑战卷
    public ResValueRef saodaoJuan = new ResValueRef(0);//扫荡卷
    public ResValueRef jingli = new ResValueRef(0);//精力
    public ResValueRef linggan = new ResValueRef(0);//灵感
    public int fightorder = 3;
    public string iconRes = "01";
    public string name = "few";
    public string roleID;
    public static int maxTili { get { return DataManager.gameconfig.maxTili; } }

    public long crateTime;

    static public void loadPlayerIcon(Image img,string res, Action ac = null) 
    {
        // A null or empty res loads icon/07 instead.
        if (res == null || res == string.Empty)
            res = "07";
        FuncTask.self.StartCoroutine(loadiconProc(img, res, ac));
    }
    static IEnumerator loadiconProc(Image img, string res, Action ac)
    {
        ResLoader.LoadTask<Sprite> sp = ResLoader.LoadOrPeek<Sprite>("icon/" + res);
        yield return sp;
        // Unity's null check also catches an Image destroyed during the load; ac runs either way.
        if (img != null)
        {
            img.sprite = sp.peekResult;
        }

        if (ac != null)
            ac();
    }

    /// <summary>
    /// Sets the value of the existing ResValueRef objects instead of replacing them, so anything
    /// holding one, such as Toolbar, keeps the same object.
    /// </summary>
    public void init(talrono.evderex.PlayerInfo info)
    {
        tili.value = info.tili;
        gongde.value = info.gongde;
        zuanshi.value = info.zuanshi;
        renQiJuan.value = info.renqiquannum;
        tiaozhanjuan.value = info.tiaoZhanJuan;
        saodaoJuan.value = info.saodangJuan;
        jingli.value = info.jingli;
        linggan.value = info.linggan;
        fightorder = info.myFightOrder;
        iconRes = info.iconres;
        name = info.name;
        roleID = info.roleID;
        crateTime = info.createTime;
        DataManager.fightLevelUpTime = info.lvUpTime;
    }

    public bool addZuanshi(int value,string useType)
    {
        // With 30 diamonds, value -50 fails and leaves the count, while -30 succeeds and leaves 0.
        if (DataManager.playerinfo.zuanshi.value + value >= 0)
        {
            zuanshi.add(value);

            TDGAItem.OnUse("钻石成功:" + useType, value);
            return true;
        }
        TDGAItem.OnUse("钻石失败:" + useType, value);
        return false;
    }
}

public class LikeItem
{
    public commodityConfig c;
    public bool isNew;
    public LikeItem(commodityConfig c,bool isnew)
    {
        this.c = c;
        this.isNew = isnew;
    }
}
