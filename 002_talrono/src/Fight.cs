/*
 * Replays a fight whose outcome is already recorded in a FightResult. Either show overload opens
 * the screen and starts a coroutine that fills six role slots, runs the intro animations, replays
 * each recorded hit in order and then ends the fight. The roles array holds the opponent's three
 * slots at indices 0–2 and the player's at 3–5, and every index mapping, blood sum and accessor
 * below relies on that split. enterType (story or player challenge) decides the score icon and
 * what fightEnd does. The chosen playback speed lives in Time.timeScale, and hide resets it to 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using talrono.evderex;
using ProtoBuf.Meta;
using UnityEngine;
using UnityEngine.UI;

public class Fight : MonoBehaviour
{
    public Score sc;
    public Image bg;
    public FightRoleInfo myinfo;
    public FightRoleInfo otherinfo;

    public Image speedIMG;
    public Sprite[] speedSprits;

	public GameObject rolesParent;
	/// <summary>
	/// Six slots: 0–2 are the opponent's and 3–5 the player's. Indices 0 to 5 are read without
	/// checks, so six entries are required.
	/// </summary>
	public FightRole[] roles;
		
    public EnterFightType enterType;

    /// <summary>
    /// Starting blood summed per side in initroleProc; used as the denominators for the head bars
    /// and the score grade.
    /// </summary>
    public int myTotalMaxBlood, otherTotalMaxBlood;

    FightResult fightData;

    public GameObject lihuiEffect;
    public Animator lihuiEffectAnim;
    public Image lihuiEffectIMGSelf,lihuiEffectIMGEnemy;
    public Text lihuiEffectNameSelf,lihuiEffectNameEnemy;
    public GameObject lihuiBg;

    public GameObject chujiEffectDifang;
    public GameObject chujiEffectSelf;

    public GameObject zhandouKaishiEffect;

    public Transform zhandouKaishiEnemyBg, zhandouKaishiSelfBg;
    public GameObject zhandouKaishiSuduEff;

    public FightStartInfo startteaminfo;

    /// <summary>
    /// Playback speed 1–3, mirrored into Time.timeScale by setPlaySpeed.
    /// </summary>
    public int speed = 1;

    public ScoreTypeIMG scoretype;

    /// <summary>
    /// Set by closeBtn. fightProc checks it after each hit and stops replaying; fightEnd still runs
    /// afterwards.
    /// </summary>
    public bool taopao;

    public bool hasUpChujiEff = false, hasDownChujiEff = false;

    /// <summary>
    /// Names of card art and frame resources loaded for this fight; hide releases them and
    /// initState clears the list.
    /// </summary>
    public List<string> loadCardIMGS = new List<string>();

    /// <summary>
    /// Story-mode callback, given the player's current total blood and max total blood when the
    /// fight ends.
    /// </summary>
    Action<int, int> juqingresult;

    bool hasScreenScale = false;
    void Start()
    {
        if (!hasScreenScale)
        {
            hasScreenScale = true;
            UICanvas.setScreenScale(GetComponent<Canvas>());
        }
    }

    /// <summary>
    /// Deserializes a network message into a FightResult and plays it as a story fight with a no-op
    /// result callback.
    /// </summary>
    void testJuqing(IRecvMSGData d)
    {
        FightResult re = Net2.deserMSG<FightResult>(d);
        show(re,(a,b)=>{});
    }

    /// <summary>
    /// Entry point for story fights. It is ignored while the screen is already active, so a second
    /// call during playback does nothing. enterType must be set before initState, which picks the
    /// score icon from it.
    /// </summary>
    public void show(FightResult re, Action<int, int> juqingResult)
    {
        if (gameObject.activeSelf)
        {
            return;
        }
        gameObject.SetActive(true);
        Main.self.bar.hide();
        enterType = EnterFightType.juqing;
        initState();
        this.juqingresult = juqingResult;
        StartCoroutine(startFightproc(re));
    }

    static Action<int, int> dhr;
    /// <summary>
    /// Entry point for fights against another player. It has the same active-screen guard and
    /// ordering as the story overload, plus a task hook and an analytics event.
    /// </summary>
    public void show(FightResult re)
    {
        Debug.Log("fight show");
        if (gameObject.activeSelf)
        {
            return;
        }
        gameObject.SetActive(true);
        Main.self.bar.hide();
        enterType = EnterFightType.challengeOtherPlayer;
        initState();

        RenwuWindow.doChengjiuRenwu(34);
        StartCoroutine(startFightproc(re));

        TalkingDataGA.OnEvent("战斗", null);
    }

    

    /// <summary>
    /// Resets per-fight flags and visuals. The background is reloaded only when its sprite name
    /// differs. The score icon starts locked for story fights and is hidden for player challenges.
    /// Speed is restored from the saved "fightSpeed" preference, which defaults to 1.
    /// </summary>
    void initState()
    {
        if (bg.sprite.name != "bgzhandou")
        {
            ResExtern.setIMG(bg, "bgzhandou", null);
        }

        Music.PlayAudioLoop("ms/bgfight");

        taopao = false;
        hasUpChujiEff = false;
        hasDownChujiEff = false;

        zhandouKaishiEffect.SetActive(false);
        zhandouKaishiSuduEff.SetActive(false);

        lihuiEffect.SetActive(true);
		rolesParent.SetActive(true);

        if (enterType == EnterFightType.challengeOtherPlayer)
        {
            scoretype.gameObject.SetActive(false);
        }
        else {
            scoretype.gameObject.SetActive(true);
            scoretype.set(UnLockType.locked);
        }

        loadCardIMGS.Clear();
        setPlaySpeed(PlayerPrefs.GetInt("fightSpeed", 1));
    }

    /// <summary>
    /// Sets Time.timeScale back to 1 so the rest of the game runs at normal speed. Releases every
    /// card resource recorded during this fight before deactivating the screen.
    /// </summary>
    public void hide()
    {
		rolesParent.SetActive(false);
        lihuiEffect.SetActive(false);
        setPlaySpeed(1);
        foreach (string s in loadCardIMGS)
        {
            ResLoader.destory(s);
        }
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Refreshes both health bars from each side's summed curBlood. Recomputes the unlock grade
    /// from the player's remaining blood against the starting total.
    /// </summary>
    public void updateHeadInfo()
    {
        int mycurblood = getMyTotalCurBlood();

        myinfo.setBlood(mycurblood,myTotalMaxBlood);
        otherinfo.setBlood(getOtherTotalCurBlood(), otherTotalMaxBlood);

        scoretype.set(TollgateMGR.calculateTollgateUnLockType(TollgateMGR.pkScore(mycurblood,myTotalMaxBlood)));
    }

    /// <summary>
    /// Button handler: steps the speed 1→2→3→1 and saves the result, so later fights start at that
    /// speed.
    /// </summary>
    public void setPlaySpeedBtn()
    {
        setPlaySpeed();
        PlayerPrefs.SetInt("fightSpeed", speed);
    }

    /// <summary>
    /// A value of -1 advances one step, and anything above 3 wraps to 1. Any other value that is
    /// not 2 or 3 (such as 0) takes the 1x branch for the time scale and icon, while speed keeps
    /// that value. Example: speed 3 with no argument becomes 4, wraps to 1, and sets timeScale 1
    /// and sprite 0.
    /// </summary>
    public void setPlaySpeed(int sp=-1)
    {
        if (sp == -1)
        {
            speed++;
        }
        else {
            speed = sp;
        }
        if (speed > 3)
        {
            speed = 1;
        }
        if (speed == 3)
        {
            Time.timeScale = 3;
            speedIMG.sprite = speedSprits[2];
        }
        else if (speed == 2)
        {
            Time.timeScale = 2;
            speedIMG.sprite = speedSprits[1];

        }
        else
        {
            Time.timeScale = 1;
            speedIMG.sprite = speedSprits[0];

        }
    }

    /// <summary>
    /// Main fight coroutine, and the order of its steps matters. fightData must be set before
    /// initHeadInfo reads it. Roles must be initialized before their resources are collected and
    /// before startteaminfo receives them. The intro must finish before the hits are replayed.
    /// </summary>
    IEnumerator startFightproc(FightResult re)
    {
        fightData = re;
        // When either side has no roles, all animation is skipped and the fight ends at once; the
        // awards are still passed on.
        if (re.myroles == null || re.otherRoles == null || re.myroles.Count == 0 || re.otherRoles.Count == 0)
        {
            fightEnd(re, re.awardCommoditys.ToArray());
            yield break;
        }

        List<roleFightInfo> myinfos = new List<roleFightInfo>();
        List<roleFightInfo> otherinfos = new List<roleFightInfo>();
        foreach (talrono.evderex.FightRoleInfo ri in re.myroles)
        {
            roleFightInfo tmpr = new roleFightInfo(ri.roleKey,ri.roleLV,ri.curStar,ri.cardIndex,ri.pinjie);
            // Each role starts at full blood, and initroleProc sums these values into the per-side
            // totals.
            tmpr.ri.blood = ri.maxBlood;
            myinfos.Add(tmpr);
        }

        foreach (talrono.evderex.FightRoleInfo ri in re.otherRoles)
        {
            roleFightInfo tmpr = new roleFightInfo(ri.roleKey,ri.roleLV,ri.curStar,ri.cardIndex,ri.pinjie);
            tmpr.ri.blood = ri.maxBlood;
            otherinfos.Add(tmpr);
        }

        initHeadInfo();
        initroleProc(myinfos.ToArray(), otherinfos.ToArray());

        // Only initialized slots carry card data, so empty slots add no resources.
        foreach(FightRole fir in roles)
        {
            if (fir.hasInit())
            {
                loadCardIMGS.Add(fir.ri.ri.getIMGRes());
                loadCardIMGS.Add(fir.ri.ri.getFrameRes());
            }
        }

        startteaminfo.init(re,getMyRoles(),getOtherRoles());

        yield return new WaitForSeconds(1);
        yield return startAnimPlay();

        yield return new WaitForSeconds(0.15f);

        // Tutorial step 2: shows guide prompt t26. After 2 seconds it switches the guide to
        // setAnyPointDown, then waits until the close callback flips state.
        if (DataManager.yindaoStep == 2)
        {
            WaitBoolState state = new WaitBoolState();
            Main.self.ydct.show("t26", () =>
            {
                state.setState(true);
                Main.self.ydct.close();
            });
            yield return new WaitForSeconds(2);
            Main.self.ydct.setAnyPointDown();
            yield return state;
            Main.self.bar.enableBack();
        }

        zhandouKaishiEffect.SetActive(true);

        yield return new WaitForSeconds(0.8f);
        zhandouKaishiSuduEff.SetActive(true);
        // The speed badge is reparented into the banner of the side that acts first, with a
        // per-side anchored offset.
        if (re.firstIsMe)
        {
            zhandouKaishiSuduEff.transform.parent = zhandouKaishiSelfBg;
            zhandouKaishiSuduEff.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(50, 0);
        }
        else {
            zhandouKaishiSuduEff.transform.parent = zhandouKaishiEnemyBg;
            zhandouKaishiSuduEff.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(-30,0);
        }

        Animator kashianim = zhandouKaishiEffect.GetComponent<Animator>();
        // Waits until the start animation's base layer has played past one full cycle
        // (normalizedTime above 1).
        yield return new WaitFuncWhileFalse(()=>{
            if(kashianim.GetCurrentAnimatorStateInfo(0).normalizedTime > 1.0f){
                return true;
            }
            return false;
        });

        yield return new WaitForSeconds(0.3f);

        zhandouKaishiEffect.SetActive(false);
        zhandouKaishiSuduEff.SetActive(false);

        yield return fightProc(re.proclist.ToArray());

        fightEnd(re, re.awardCommoditys.ToArray());
    }

    /// <summary>
    /// Fills player slots 3–5 from myroles and opponent slots 0–2 from otherRoles, and initializes
    /// unused slots with null. Roles beyond three per side are ignored. Example: two player roles
    /// with 500 and 300 blood fill slots 3 and 4, leave slot 5 empty, and give myTotalMaxBlood 800.
    /// </summary>
    void initroleProc(roleFightInfo[] myroles, roleFightInfo[] otherRoles)
    {
        myTotalMaxBlood = 0;
        otherTotalMaxBlood = 0;
        for (int i = 3; i < 6; i++)
        {
            if (i - 3 < myroles.Length)
            {
                myTotalMaxBlood += myroles[i - 3].ri.blood;
                roles[i].init(myroles[i - 3]);
            }
            else {
                roles[i].init(null);
            }
        }

        for (int i = 0; i < 3; i++)
        {
            if (i < otherRoles.Length)
            {
                otherTotalMaxBlood += otherRoles[i].ri.blood;
                roles[i].init(otherRoles[i]);
            }
            else {
                roles[i].init(null);
            }
        }

        // A zero total is only logged; playback continues.
        if (myTotalMaxBlood == 0 || otherTotalMaxBlood == 0)
        {
            Debug.LogError("max blood 0");
        }
    }

    /// <summary>
    /// Moves the pairs 3/0, 4/1 and 5/2 into place, one pair every 0.2 s.
    /// </summary>
    IEnumerator startAnimPlay()
    {
        int myindex = 3, otherindex = 0;
        while (myindex < 6 && otherindex < 3)
        {
            roles[myindex].moveToSite();
            roles[otherindex].moveToSite();
            yield return new WaitForSeconds(0.2f);
            myindex++;
            otherindex++;
        }
    }

    /// <summary>
    /// Replays each recorded hit in order, waiting for the hit coroutine plus 0.1 s. When firstIsMe
    /// is true, record indices 0–2 and 3–5 swap by ±3: index 0 maps to player slot 3 and index 4 to
    /// opponent slot 1. Otherwise indices are used directly.
    /// </summary>
    IEnumerator fightProc(FightProcInfo[] proc)
    {
        for (int a = 0; a < proc.Length; a++)
        {
            FightRole hitrole, behitrole;
            if (fightData.firstIsMe)
            {
                if (proc[a].hitRoleIndex < 3)
                {
                    hitrole = roles[proc[a].hitRoleIndex + 3];
                }
                else {
                    hitrole = roles[proc[a].hitRoleIndex - 3];
                }
                if (proc[a].beHitRoleIndex < 3)
                {
                    behitrole = roles[proc[a].beHitRoleIndex + 3];
                }
                else
                {
                    behitrole = roles[proc[a].beHitRoleIndex - 3];
                }
            }
            else {
                hitrole = roles[proc[a].hitRoleIndex];
                behitrole = roles[proc[a].beHitRoleIndex];
            }

            yield return hitrole.hitRole(behitrole, proc[a].beHitRoleRemainBlood, proc[a].isCri);
            yield return new WaitForSeconds(0.1f);
            if (taopao)
            {
                break;
            }
        }
        yield return new WaitForSeconds(1);
    }

    /// <summary>
    /// Substitutes a fixed fallback name when the opponent has none, writing it back into
    /// fightData.
    /// </summary>
    void initHeadInfo()
    {
        myinfo.init(DataManager.playerinfo.name,DataManager.playerinfo.iconRes);
        if (fightData.otherName == null || fightData.otherName == string.Empty)
        {
            fightData.otherName = "系统";
        }
        otherinfo.init(fightData.otherName, fightData.otherIcon);
    }

    /// <summary>
    /// Returns a new array of the player's slots 3–5; the FightRole objects themselves are shared.
    /// </summary>
    public FightRole[] getMyRoles()
    {
        FightRole[] res = new FightRole[3];
        Array.Copy(this.roles, 3, res, 0,3);
        return res;
    }
    public FightRole[] getOtherRoles()
    {
        FightRole[] res = new FightRole[3];
        Array.Copy(this.roles, 0, res, 0,3);
        return res;
    }

    int getMyTotalCurBlood()
    {
        int res = 0;
        for (int i = 3; i < 6; i++)
        {
            res += roles[i].curBlood;
        }
        return res;
    }

    int getOtherTotalCurBlood()
    {
        int res = 0;
        for (int i = 0; i < 3; i++)
        {
            res += roles[i].curBlood;
        }
        return res;
    }

    /// <summary>
    /// Hides the screen first, which restores the time scale and frees the card art, then reports
    /// the result according to enterType. Story fights call juqingresult, which the story show
    /// overload sets. Player challenges compute the rank-score change before DataManager is
    /// overwritten. Example: a stored score of 1200 and a new one of 1250 pass +50 to the score
    /// panel.
    /// </summary>
    void fightEnd(FightResult re, awardInfo[] awardKeys)
    {
        hide();
        if (enterType == EnterFightType.juqing)
        {
            // Tutorial step 2 disables the back button again and empties the adventure team
            // configuration.
            if (DataManager.yindaoStep == 2)
            {
                Main.self.bar.disableBack();
                DataManager.getFightConfigRoleKeys(TeamType.maoxian).Clear();
            }
            juqingresult(getMyTotalCurBlood(), myTotalMaxBlood);
        }
        if (enterType == EnterFightType.challengeOtherPlayer)
        {
            int changeScore = re.duanweiScore - DataManager.fightLevelScore;
            // A rank change updates the stored rank and notifies the SDK object. Before tutorial
            // step 29 it also raises ChallengeManager's rank-change flag.
            if (DataManager.fightLevel != re.duanwei)
            {
                DataManager.fightLevel = re.duanwei;
                GameObject.Find("SDKRec").GetComponent<SDKRec>().setPlayerInfo(playerDataType.exitGame);
                if (DataManager.yindaoStep < 29)
                {
                    ChallengeManager.fightLevelChangeState = true;
                }
            }
            DataManager.fightLevelScore = re.duanweiScore;
            sc.show(re.iswin, awardKeys, changeScore);
            Music.PlayAudioLoop("ms/bgmain01");
            MainPageView.unlockPaihangBtn();
        }
    }

    /// <summary>
    /// Escape button. It only sets the flag, so the replay stops after the current hit finishes and
    /// fightEnd still runs.
    /// </summary>
    public void closeBtn()
    {
        taopao = true;
    }
}
