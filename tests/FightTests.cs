using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The fight jobs of the main scene (an engine scene, not written): the team setup and its battle, the
// PvP challenge and the ranking, each from the method its button or calling window calls, against the
// stand-in game server.
[Collection("Net2")]
public class FightTests : IDisposable
{
    // ---- the main scene's objects these jobs read, as its prefabs give them

    readonly Scene ui = new Scene();   // tests/Scene.cs: the windows made before are referred to, not made again
    T Make<T>() where T : Component { return ui.Make<T>(); }

    public void Dispose()
    {
        ui.Clear();
        if (Main.self)
            UnityEngine.Object.DestroyImmediate(Main.self.gameObject);
        HeadlessLoop.Paced = true;
    }

    /// <summary>The main scene's Main, which stays closed (the main page is not these jobs'), as Main.self.</summary>
    Main MakeMain()
    {
        var m = new GameObject("Main").AddComponent<Main>();
        m.gameObject.SetActive(false);
        ui.Add(m);
        Main.self = m;
        Make<Music>();
        m.bar = Make<Toolbar>();
        m.bar.icons = Enum.GetValues(typeof(ResValueType)).Cast<ResValueType>().Select(t => new Sprite { name = t.ToString() }).ToArray();
        m.popui = Make<PopUI>();
        m.ydct = Make<CubeTransparent>();
        m.cam = Make<Camera>();
        m.sc = Make<Score>();
        ui.Fights(m);
        return m;
    }

    static string Shown(string path) { return GameObject.Find(path)?.GetComponent<Text>().text; }

    /// <summary>The OK window's text, the missing art's notices ("lost res:…") closed as a player closes them.</summary>
    static string Notice()
    {
        string t = Shown("okWindow/img/des");
        if (t != null && t.StartsWith("lost res:"))
            Game.Do("press ok");
        return t;
    }

    /// <summary>Until done, a player's tap every few frames, on the stage's page while it shows.</summary>
    static bool Tap(Main m, Func<bool> done)
    {
        int frame = 0;
        return HeadlessLoop.RunUntil(() =>
        {
            if (++frame % 10 == 0)
            {
                Input.Tap();
                if (m.tollgate.gameObject.activeSelf)
                    m.tollgate.next();
            }
            return done();
        }, 60);
    }

    /// <summary>Gives a stored player merged cards, as a card draw and merge leave them.</summary>
    static void GiveRoles(Servers.Player sp, params int[] keys)
    {
        foreach (int key in keys)
            sp.data.rolelist.rolelist.Add(new talrono.evderex.RoleInfo { key = key, lv = 3, roleStar = 1, pinjie = 0, xieZhanRoleKey = -1, dateRemainSecond = -2 });
    }

    // ---- the jobs

    [Fact]
    public void StageFightSavesTheTeamAndPlaysTheServersFight()
    {
        Servers.Player sp = Game.Enter();
        GiveRoles(sp, 201, 202, 205);   // 205: a male card
        sp.data.tollgateIndex = 4;   // stage 4: a pk page, a choice, branch2
        Game.Reenter();
        Main m = MakeMain();
        m.tollgate = Make<Tollgate>();
        m.tollgate.scoreFlyEff.rect = (RectTransform)m.tollgate.scoreFlyEff.transform;   // the prefab's values
        m.tollgate.scoreFlyEff.speed = 0.3f;
        m.pack = Make<GiftPack>();   // the score adds the stage's awards to it
        ui.Open(m.fight, m.sc, m.ydct, m.tollgate, m.pack);
        HeadlessLoop.Paced = false;

        TollgateEnterWindow.EnterTollgate(4);   // its pk page opens the set with the page's enemies
        Assert.True(HeadlessLoop.RunUntil(() => m.tollgate.title.text == "对决", 10));
        Assert.True(Tap(m, () => m.fightconfig.p.hasInit));
        m.fightconfig.addRoleToSite(201);
        m.fightconfig.addRoleToSite(202);
        m.fightconfig.addRoleToSite(205);
        m.fightconfig.okbtn();
        Assert.True(Tap(m, () => m.tollgate.select.activeSelf));   // the fight hands its blood back; the stage's choice

        Assert.Equal(new[] { 201, 202, 205 }, sp.data.maoXianRoleKeys);
        Assert.Equal(3 * 5 + 4 * 5 + 5 * 5, m.fight.myTotalMaxBlood);   // hp times (level + stars + grade + 1) of each: blood as the server gave it
        Assert.True(m.fight.roles.Skip(3).Sum(r => r.curBlood) > 0);
        m.tollgate.onSelectItem(0);
        Assert.True(Tap(m, () => sp.tollgates.tollgateInfo.Exists(t => t.tollgateindex == 4)));   // the score sent (35)
        Assert.Equal((int)talrono.evderex.TollgateScoreType.good, sp.tollgates.tollgateInfo.Find(t => t.tollgateindex == 4).score);   // won, the best choice
        Game.Reenter();
        Assert.Equal(new List<int> { 201, 202, 205 }, DataManager.fightConfigRoleMaoXian);
    }

    [Fact]
    public void ChallengeSpendsTicketsMovesThePointsAndWithNoneLeftOffersToBuy()
    {
        Servers.Player sp = Game.Enter();
        GiveRoles(sp, 201, 202, 203);
        sp.data.fightRolekeys.AddRange(new[] { 201, 202, 203 });
        sp.data.playerinfo.zuanshi = 60;
        sp.data.duanweiScore = 25;   // 5 short of the second rank (dwanwei)
        Game.Reenter();
        Main m = MakeMain();
        m.mainpage = Make<MainPageView>();
        m.challenge = Make<ChallengeManager>();
        m.zuanshisc = Make<ZuanshiSC>();
        m.challenge.otherView.cardpos = new[] { 0, 1, 2, 3, 4 };   // the carousel's slots of its five cards
        ChallengeRole view = m.challenge.otherRoleViewTemp.AddComponent<ChallengeRole>();
        ui.Fill(view, view.transform);
        Transform heads = ui.Make(typeof(RectTransform), view.transform, "cards").transform;   // the card heads' row
        foreach (Image head in view.cardHead)
            head.transform.SetParent(heads, false);
        ui.Make(typeof(Button), ui.Make(typeof(RectTransform), view.transform, "bg").transform, "btn");
        Game.SelectWindow();
        ui.Open(m.fight, m.sc, m.ydct, m.mainpage, m.challenge, m.zuanshisc);
        HeadlessLoop.Paced = false;

        m.OpenChallenge();
        ChallengeRole[] shown = null;
        Assert.True(HeadlessLoop.RunUntil(() => (shown = m.challenge.otherView.cards.Take(5).Select(c => c.GetComponentInChildren<ChallengeRole>()).ToArray()).All(r => r != null && r.nametxt.text != string.Empty), 10));
        Assert.Equal(5, shown.Select(r => r.info.playerKey).Distinct().Count());
        Assert.DoesNotContain(shown, r => r.info.playerKey == long.Parse(sp.data.playerinfo.roleID));

        ChallengeRole other = shown[0];   // the store's players have no defence team and the stand-ins are weak: a win
        other.challengebtn(null);
        Assert.True(HeadlessLoop.RunUntil(() => m.sc.duanweitxt.text != string.Empty, 30));
        Assert.Equal("+10", m.sc.duanweitxt.text);
        Assert.False(m.fight.scoretype.gameObject.activeSelf);   // a challenge shows no stage score
        Assert.Equal(35, DataManager.fightLevelScore);
        Assert.Equal(2, DataManager.fightLevel);
        Assert.True(ChallengeManager.fightLevelChangeState);
        Assert.Equal(sp.data.playerinfo.myFightOrder, DataManager.playerinfo.fightorder);
        Assert.Equal(0, DataManager.playerinfo.tiaozhanjuan.value);
        Assert.Equal(0, sp.data.playerinfo.tiaoZhanJuan);

        other.challengebtn(null);   // no tickets left: the client offers to buy and asks the server nothing
        Assert.True(HeadlessLoop.RunUntil(() => Shown("selectWindow/img/des") == "挑战卷不足，是否购买", 5));
        Assert.Equal(35, sp.data.duanweiScore);
        m.zuanshisc.buyTiaoZhanQuanBtn();   // the shop's ticket button, which the offer opens
        Assert.True(HeadlessLoop.RunUntil(() => sp.data.playerinfo.tiaoZhanJuan == 5, 5));
        Assert.Equal(10, sp.data.playerinfo.zuanshi);
        Assert.Equal(5, DataManager.playerinfo.tiaozhanjuan.value);

        m.challenge.openFightConfig();   // the team set: OK after a look at the adventure tab shows the attack team again
        Assert.True(HeadlessLoop.RunUntil(() => m.fightconfig.p.hasInit, 10));
        m.fightconfig.selectGroup.selectBtns[1].OnPointerDown(null);
        m.fightconfig.okbtn();
        Assert.True(m.challenge.headviews[0].head.gameObject.activeSelf);
        Assert.Equal(DataManager.myroles[201].config.name + "+0", m.challenge.headviews[0].name.text);
    }

    [Fact]
    public void RankingListsTheStoredPlayersShowsItsDescriptionAndTakesAFanTicket()
    {
        Servers.Player sp = Game.Enter();
        GiveRoles(sp, 201, 203);
        sp.data.fightRolekeys.AddRange(new[] { 201, 203 });
        sp.data.duanweiScore = 1000000;
        sp.data.duanwei = 4;
        sp.data.playerinfo.renqiquannum = 1;
        Game.Reenter();
        Main m = MakeMain();
        FightOrder order = m.forder = Make<FightOrder>();
        SingleSelectBtn[] tabs = order.selectgroup.selectBtns;
        for (int i = 0; i < 4; i++)   // the tabs as the scene wires them: the progress, challenge, affection and popularity lists
        {
            int type = i + 1;
            tabs[i].group = order.selectgroup;
            tabs[i].onSelect.AddListener(() => order.selectBtn(type));
            tabs[i].unSelect.AddListener(() => order.selectBtnUnsel(type));
        }
        Pack[] packs = { order.packcg, order.packtz, order.packhg, order.packrq };
        Type[] rows = { typeof(PackElement_order_cg), typeof(PackElement_order_tz), typeof(PackElement_order_hg), typeof(PackElement_order_rq) };
        for (int i = 0; i < 4; i++)
        {
            packs[i].gameObject.AddComponent<ScrollRect>();
            packs[i].itemtemplate = ui.Make(rows[i], packs[i].transform, "row").gameObject;
        }
        ui.Make(typeof(RectTransform), order.transform, "head2");
        order.waitbg.SetActive(false);
        ui.Open(m.fight, m.sc, m.ydct, order);
        HeadlessLoop.Paced = false;

        m.OpenFightOrder();
        Assert.True(HeadlessLoop.RunUntil(() => order.packcg.dataCount > 0 && !order.waitbg.activeSelf, 10));
        tabs[1].OnPointerDown(null);
        Assert.True(HeadlessLoop.RunUntil(() => order.packtz.dataCount > 0 && !order.waitbg.activeSelf, 10));
        Assert.Equal("1", order.myOrder.text);
        PackElement_order_tz first = order.packtz.search<PackElement_order_tz>(e => e.elementRowIndex == 0);
        Assert.Equal(DataManager.playerinfo.name, first.nametxt.text);
        Assert.Equal("<color='#00BFFF'>钻石</color>", first.duanweiName.text);

        order.btnDes();
        Assert.True(HeadlessLoop.RunUntil(() => Notice() == "挑战榜：按挑战积分排名，挑战胜利获得积分并提升段位", 5));

        tabs[3].OnPointerDown(null);
        Assert.True(HeadlessLoop.RunUntil(() => order.packrq.dataCount > 0 && !order.waitbg.activeSelf, 10));
        PackElement_order_rq card = order.packrq.search<PackElement_order_rq>(e => ((talrono.evderex.RankPlayerInfo_rq)e.data).cardkey == 203);
        int tickets = ((talrono.evderex.RankPlayerInfo_rq)card.data).ticketNumber;
        card.touPiaoBtn();
        Assert.True(HeadlessLoop.RunUntil(() => sp.data.playerinfo.renqiquannum == 0, 5));
        Assert.Equal(0, DataManager.playerinfo.renQiJuan.value);
        DataManager.ranklistrq = null;
        MSGRankList.sendReqRankList(4);   // the list again, as the server now counts it
        Assert.True(HeadlessLoop.RunUntil(() => DataManager.ranklistrq != null, 5));
        Assert.Equal(tickets + 1, DataManager.ranklistrq.plistrq.Find(x => x.cardkey == 203).ticketNumber);
    }
}
