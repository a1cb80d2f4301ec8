/*
 * Drives the per-character screen. show and init store a RoleInfo in _showrole, refresh the top
 * resource bar, load the portrait, register the experience-message handler and set the rarity and
 * attribute icons. Every button handler then works on that same showrole. Gifting, dating and
 * chatting each check the role first, offer up to three choices through the shared popup, and
 * report the chosen action through MSGRole's static senders. btnLeft and btnRight walk
 * Main.self.rc.sortRoles to switch roles, stopping running coroutines before showing the next one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using talrono.evderex;

public class RoleInteract : MonoBehaviour
{
   public GameObject stopInput;
    public Image bg;
    public Image roleimg;
    public Spine.Unity.SkeletonGraphic rolespine;
    public PiFuWindow pifuWindow;
    public ShengJiWindow shengjiWindow;
    public JinJieWindow jinjieWindow;

    public GameObject yuehuiEndEffect;
    public GameObject yuehuiEndEffectChat;
    public GameObject yuehuiEndEffectDate;


    public IMGListShow roleAttrIMG;
    public IMGListShow roleAttrIMG2;

    public LikeWindow likeWindow;
    public XieZhanWindow xiezhanWindow;

    public Text roleAttrDes;
    public LikeEffect likeEffect;


    /// <summary>
    /// Set only by init, and every handler reads it through showrole, so init must run before any
    /// button handler is used.
    /// </summary>
    [HideInInspector] RoleInfo _showrole;
    public RoleInfo showrole
    {
        get { 
            return _showrole;
        }
    }

    public ChatWindow chatwindow;
    public RoleInfoPage ripage;
    public int engagementKeepTime;
    /// <summary>
    /// Makes the canvas scaling in Start apply once for this instance.
    /// </summary>
    bool hasScreenScale;

    void Start()
    {
        if (!hasScreenScale)
        {
            hasScreenScale = true;
            UICanvas.setScreenScale(GetComponent<Canvas>());
        }
    }
    /// <summary>
    /// Hides this screen and shows the role list held by Main.self.rc again. It is also the bar's
    /// back callback and the last step of onStartDate.
    /// </summary>
    public  void back()
    {
        close();
        Main.self.rc.show();
    }
    public  void close()
    {
        // Unloads the card images cards1/<ename>/0 through 11 of the role being left, so showrole
        // must still be the outgoing role at this point.
        for (int i = 0; i < 12; i++)
        {
            ResLoader.destory("cards1/" + showrole.config.ename + "/" + i);
        }
        Main.self.popui.hideYinaoHand();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Activates the GameObject before init because Unity does not start coroutines on an inactive
    /// object, and init starts the portrait load. It also logs an analytics event each time the
    /// screen opens.
    /// </summary>
    public void show(RoleInfo ri)
    {
        gameObject.SetActive(true);
        Music.PlayAudioLoop("ms/bgmain02");
        init( ri);

        TalkingDataGA.OnEvent("角色养成", null);
    }
    /// <summary>
    /// show runs first so that showrole is set and the resRoleExp handler is registered before the
    /// date experience request goes out.
    /// </summary>
    public void showWishDateExp(RoleInfo ri)
    {
        show(ri);
        MSGRole.reqDateExp(showrole.config.key);


    }

    public void setHead()
    {
        Main.self.bar.show((RectTransform)transform, ResValueType.gongde, ResValueType.suipian, ResValueType.jingli, showrole);
        Main.self.bar.setBack(back);
        // Sets the bar's draw order among its siblings to index 3.
        Main.self.bar.transform.SetSiblingIndex(3);
    }


   /// <summary>
   /// _showrole is assigned first because setHead, showRoleIMG, ripage.init and resetRoleNameView
   /// all read it. The resRoleExp handler is registered again on every init.
   /// </summary>
   public void init( RoleInfo ri)
    {
        _showrole = ri;
        setHead();
        StartCoroutine(showRoleIMG());
        Net2.registRecvFunc(eCommand.resRoleExp, onAddFeelvalueMSG);
        ripage.init( showrole);


        resetRoleNameView();
    }

   public void resetRoleNameView()
    {
        RoleInfo ri = showrole;



        // Maps the highest charm tier to a sprite index: UR 3, SR 2, R 1, N 0. Any other value
        // leaves roleAttrIMG2 as it was.
        switch (ConfigExtern.getMaxCharmT(ri.config))
        {
            case CharmType.UR:
                roleAttrIMG2.setSPS(3);
                break;
            case CharmType.SR:
                roleAttrIMG2.setSPS(2);
                break;
            case CharmType.R:
                roleAttrIMG2.setSPS(1);
                break;
            case CharmType.N:
                roleAttrIMG2.setSPS(0);
                break;
        }

        // The attribute type string picks icon index 0 to 3. The label is the name plus pinjie, so
        // a pinjie of 2 shows the name followed by +2. An unknown type logs an error and leaves
        // both the icon and the label unchanged.
        switch (ri.config.attrType)
        {
            case "暴":
                roleAttrIMG.setSPS(0);
                roleAttrDes.text = ri.config.name + "+" + ri.pinjie;

                break;
            case "攻":
                roleAttrIMG.setSPS(1);
                roleAttrDes.text = ri.config.name + "+" + ri.pinjie;
                break;
            case "速":
                roleAttrIMG.setSPS(2);
                roleAttrDes.text = ri.config.name + "+" + ri.pinjie;
                break;
            case "血":
                roleAttrIMG.setSPS(3);
                roleAttrDes.text = ri.config.name + "+" + ri.pinjie;
                break;

            default:
                Debug.LogError("错误的属性类型：" + ri.config.name);
                break;
        }

       
    }

    IEnumerator loadYindao()
    {
        ResLoader.LoadTask<GameObject> re = ResLoader.LoadOrPeek<GameObject>("prefabs/yd30");
        yield return re;
        GameObject obj = re.instantiateResult();

        obj.transform.SetParent(transform, false);

    }



    /// <summary>
    /// Hides both views first so the previous role's art is not seen while loading. It prefers a
    /// skeletal animation asset at the image path with the suffix a, and only when that is missing
    /// loads the static sprite asynchronously and shows it instead.
    /// </summary>
    IEnumerator showRoleIMG()
    {
        rolespine.gameObject.SetActive(false);
        roleimg.enabled = false;

        string spineRes = showrole.getIMGRes() + "a";

        if (ResLoader.ResExsitUsePath(spineRes))
        {
            ResExtern.setSpine(rolespine, spineRes);
        }
        else
        {
            ResLoader.LoadTask<Sprite> re = ResLoader.LoadOrPeek<Sprite>(showrole.getIMGRes());
            // peekResult is read only after the load task has finished.
            yield return re;
            roleimg.sprite = re.peekResult;
            rolespine.enabled = false;
            roleimg.enabled = true;
            // Sizes the Image to the sprite's own pixel dimensions so portraits of different sizes
            // are not stretched.
            roleimg.SetNativeSize();
        }

        
    }

    public void openSelIMGBtn()
    {
        // Ignores clicks while the skin window is animating. Otherwise it toggles the window open
        // or closed depending on whether it is active.
        if (pifuWindow.isAnim)
        {
            return;
        }
        Debug.Log(pifuWindow.isAnim);
        if (!pifuWindow.gameObject.activeSelf)
        {
            pifuWindow.Show(showrole);
        }
        else
        {
            pifuWindow.hide();
        }     
    }

    /// <summary>
    /// Applies the choice locally and redraws the portrait before telling the server, so the view
    /// does not wait on the network.
    /// </summary>
    public void setRolePifuIndex(int selCardImgIndex)
    {
        showrole.changeSelCardIMGIndex(selCardImgIndex);
        StartCoroutine(showRoleIMG());
        MSGRole.reqChangePifuIndex(showrole.config.key, selCardImgIndex);
    }

    /// <summary>
    /// Refused for roles of charm type N. Otherwise opens the pack limited by the role's level. The
    /// callback receives the chosen item c and a count n, and a null c only refreshes the bar.
    /// </summary>
    public  void present()
    {
        if (showrole.getcharmtype == CharmType.N)
        {
            PopWindow.showOKWindow("对这个人没有好感,不想送礼物");
            return;
        }

        Main.self.popui.hideYinaoHand();
        Main.self.pack.show(showrole.lv, (c, n) =>
        {

            setHead();
            if (c != null)
            {
                RenwuWindow.doChengjiuRenwu(29);
                // The gift is reported for every non-null item before the local like check, so it
                // is sent even when addLike returns false.
                MSGRole.sendGiftScore(showrole.config.key, c.key, n);
                bool isveryLike;
                bool isPuTong;
                // addLike updates the local like state and sets the out flags for very-liked and
                // ordinary-liked items. The server is told only when it returns true, but the
                // effect below always follows the flags.
                if (showrole.addLike(c.key, out isveryLike, out isPuTong))
                {
                    sendAddLikeMSG(c.key, isveryLike);
                }


                // A very-liked item plays veryLike and an ordinary-liked item plays like, and both
                // open ripage.shengji. Any other item plays normal only.
                if (isveryLike)
                {
                    likeEffect.veryLike();
                    ripage.shengji.show();
                }
                else
                {
                    if (isPuTong)
                    {
                        likeEffect.like();
                        ripage.shengji.show();
                    }
                    else
                    {
                        likeEffect.normal();
                    }
                    
                }

                MainPageView.unlockTaobaoBtn();

            }

        });

    }

    void sendAddLikeMSG(int giftKey, bool isVeryLike)
    {
        ReqRoleAddLike rrad = new ReqRoleAddLike();
        rrad.roleKey = showrole.config.key;
        rrad.commodityKey = giftKey;
        rrad.isVeryLike = isVeryLike;

        Net2.sendMSG<ReqRoleAddLike>(eCommand.reqRoleAddLike, rrad);
    }

   //约会
    public  void engagement()
    {
        if (showrole.getcharmtype == CharmType.N)
        {
            PopWindow.showOKWindow("对这个人没有好感,不想与其交往");
            return;
        }

        // All three lineup lists must be non-empty before any date can start.
        if (DataManager.fightConfigRoleFangShow.Count == 0 || DataManager.fightConfigRoleJinGong.Count == 0 || DataManager.fightConfigRoleMaoXian.Count == 0)
        {
            PopWindow.showOKWindow("出战阵容存在未设置阵容，不能进行约会哦.");
            return;
        }
        // Only a warning: with three or fewer roles able to fight, the message shows but the flow
        // still goes on to the date choices.
        if (DataManager.getCanFightRoleCount() <= 3)
        {
            PopWindow.showOKWindow("您的卡牌不足三张，若此时邀约，可能影响战斗（卡牌约会中无法出战）");
        }
        Main.self.popui.hideYinaoHand();
        // Returns up to three date options for the role's charm type and level. Each becomes a
        // popup button labelled with the date and its hours in red, and picking one calls
        // onStartDate with it. An empty array shows no buttons, but the blank-area action below is
        // still set.
        dateConfig[] dcs = ConfigExtern.getRoleDateRandom3(showrole.config.charmtype, showrole.lv);

        if (dcs.Length > 0)
        {
            if (dcs.Length == 1)
            {
                Main.self.popui.show(dcs[0].date + ":<color=#ff0000>" + dcs[0].time + "小时</color>", () =>
                {
                    onStartDate(dcs[0]);
                }
            );
            }
            else if (dcs.Length == 2)
            {
                Main.self.popui.show(dcs[0].date + ":<color=#ff0000>" + dcs[0].time + "小时</color>", () =>
                {
                    onStartDate(dcs[0]);
                },
                    dcs[1].date + ":<color=#ff0000>" + dcs[1].time + "小时</color>", () =>
                {
                    onStartDate(dcs[1]);
                }
                );
            }
            else
            {
                Main.self.popui.show(dcs[0].date + ":<color=#ff0000>" + dcs[0].time + "小时</color>", () =>
                {
                    onStartDate(dcs[0]);
                },
                    dcs[1].date + ":<color=#ff0000>" + dcs[1].time + "小时</color>", () =>
                    {
                        onStartDate(dcs[1]);
                    },
                    dcs[2].date + ":<color=#ff0000>" + dcs[2].time + "小时</color>", () =>
                    {
                        onStartDate(dcs[2]);
                    }
                );
            }
        }

        // Clicking outside the options closes the selection without starting a date.
        Main.self.popui.setKongbaiClickAction((PopUI pop)=>{
            pop.closeSelect();
        });
    }

    public void zhiboBtn()
    {
        PopWindow.showOKWindow("该功能暂未开放，敬请期待");
        
    }

    /// <summary>
    /// Picks the last eligible role before showrole in sortRoles order, where eligible means
    /// hasHecheng and not isYueHui. When nothing eligible comes before it, the loop runs to the end
    /// and wraps to the last eligible role. Example: in A, B(current), C with A and C eligible, A
    /// is chosen. In B(current), C, D with C and D eligible, D is chosen.
    /// </summary>
    public void btnLeft()
    {
        RoleInfo nextr = null;
        foreach (var kv in Main.self.rc.sortRoles)
        {
            if (kv.Value == showrole && nextr != null)
            {
                break;
            }

            if(kv.Value.hasHecheng() && !kv.Value.isYueHui())
            {
                nextr = kv.Value;
            }
        }
        if (nextr != null)
        {
            // Stops pending coroutines such as a portrait load, so an old load cannot finish after
            // the next role is shown.
            StopAllCoroutines();
            show(nextr);
        }
    }

    /// <summary>
    /// Picks the first eligible role after showrole. If none follows, the second loop wraps to the
    /// first eligible role from the start. Example: in A, B(current), C with only A eligible, the
    /// first pass finds nothing after B and the second returns A.
    /// </summary>
    public void btnRight()
    {
        RoleInfo nextr = null;
        bool isfind = false;
        foreach (var kv in Main.self.rc.sortRoles)
        {
            if (isfind && kv.Value.hasHecheng() && !kv.Value.isYueHui())
            {
                nextr = kv.Value;
                break;
            }

            if (kv.Value == showrole)
            {
                isfind = true;
            }
        }
        if (nextr == null)
        {
            foreach (var kv in Main.self.rc.sortRoles)
            {
                if (kv.Value.hasHecheng() && !kv.Value.isYueHui())
                {
                    nextr = kv.Value;
                    break;
                }

            }
        }
        if (nextr != null)
        {
            StopAllCoroutines();
            show(nextr);
        }
    }

    public void btnXieZhan()
    {
        // Opens only at exactly level 100. Any other level shows a timed message and returns.
        if (showrole.lv != 100)
        {
            //未满级
            PopWindow.showString("角色等级达到100级开放协战功能",1);
            return;
        }
        StartCoroutine(xiezhanWindow.show(this));
    }

    /// <summary>
    /// Cost is dateUseJingLi times the date's hours, so 5 per hour over 3 hours needs 15. If the
    /// player has less, it offers the top-up shop and does not start the date.
    /// </summary>
    void onStartDate(dateConfig dc)
    {
        int zcount = DataManager.gameconfig.dateUseJingLi * dc.time;

        if (DataManager.playerinfo.jingli.value < zcount)
        {
            //钻石购买精力
            PopWindow.showSelectWindow("精力不足，是否购买", (bool isok) =>
            {
                if (isok)
                {
                    Main.self.zuanshisc.show();
                }

            });
            return;

        }
        RenwuWindow.doChengjiuRenwu(30);
        //成功
        MSGRole.sendDateTime(showrole.config.key, dc.key);
        // The local countdown is in seconds, so 3 hours gives 10800. The screen then returns to
        // the role list.
        showrole.initDateRemain(dc.time * 3600);
        back();
    }


    public void roleChat()
    {
        if (showrole.getcharmtype == CharmType.N)
        {
            PopWindow.showOKWindow("对这个人没有好感,不想与其聊天");
            return;
        }

        Main.self.popui.hideYinaoHand();
        int[] ids=null;

        // The unlocked chat count decides the offer. 0 refuses, 1 to 3 offer ids 1 up to that
        // count, and more than 3 removes random entries from 1..count until three remain, keeping
        // them in ascending order. Example: 5 unlocked gives 1..5, and two removals might leave 1,
        // 3, 4.
        int cua = showrole.getUnlockChatNumber();
        switch (cua)
        {
            case 0:
                PopWindow.showOKWindow("没有解锁聊天,可以通过升级解锁");
                return;
            case 1:
                ids = new int[]{1};
                break;
            case 2:
                ids = new int[]{1, 2};
                break;
            case 3:
                ids = new int[] { 1, 2, 3 };
                break;

            default:
                List<int> li = new List<int>();
                for (int ii = 1; ii <= cua; ii++)
                {
                    li.Add(ii);
                }
                while (li.Count > 3)
                {
                    li.RemoveAt(UnityEngine.Random.Range(0, li.Count));
                }
                ids = li.ToArray();
                break;
        }



        StartCoroutine(rolechatLod(ids, showrole.config.ename));
    }

    /// <summary>
    /// Loads the chosen ChatItems one after another, taking each result from the loader's Current
    /// once it finishes. It then shows one popup button per item, and each button leads to
    /// showChatWindow. Array lengths other than 1 to 3 show no buttons.
    /// </summary>
    IEnumerator rolechatLod(int[] chatids, string name)
    {
        switch (chatids.Length)
        {
            case 1:
                IEnumerator tor = ChatItem.load(name, chatids[0]);
                yield return tor;

                ChatItem ci0 = (ChatItem)tor.Current;
                Main.self.popui.show(ci0.getStrL(), () =>
                {
                    showChatWindow(ci0);
                });

                break;

            case 2:
                tor = ChatItem.load(name, chatids[0]);
                yield return tor;
                ci0 = (ChatItem)tor.Current;

                tor = ChatItem.load(name, chatids[1]);
                yield return tor;
                ChatItem ci1 = (ChatItem)tor.Current;

                Main.self.popui.show(ci0.getStrL(), () =>
                {
                    showChatWindow(ci0);
                }, ci1.getStrL(), () =>
                {
                    showChatWindow(ci1);
                });

                break;

            case 3:
                tor = ChatItem.load(name, chatids[0]);
                yield return tor;
                ci0 = (ChatItem)tor.Current;
                tor = ChatItem.load(name, chatids[1]);
                yield return tor;
                ci1 = (ChatItem)tor.Current;
                tor = ChatItem.load(name, chatids[2]);
                yield return tor;
                ChatItem ci2 = (ChatItem)tor.Current;
                Main.self.popui.show(ci0.getStrL(), () =>
                {
                    showChatWindow(ci0);
                }, ci1.getStrL(), () =>
                {
                    showChatWindow(ci1);
                }, ci2.getStrL(), () =>
                {
                    showChatWindow(ci2);
                });
                break;
        }
        Main.self.popui.setKongbaiClickAction((PopUI popui) =>
        {
            popui.closeSelect();
        });
    }

    /// <summary>
    /// Only checks that jingli covers chatUseJingLi and deducts nothing here. If the player is
    /// short, it offers the top-up shop. Otherwise it records achievement task 28 and opens the
    /// chat window.
    /// </summary>
    void showChatWindow(ChatItem ci)
    {
        if (DataManager.playerinfo.jingli.value < DataManager.gameconfig.chatUseJingLi)
        {
            //钻石购买精力
            PopWindow.showSelectWindow("精力不足，是否购买", (bool isok) =>
            {
                if (isok)
                {
                    Main.self.zuanshisc.show();
                }

            });
            return;

        }
        RenwuWindow.doChengjiuRenwu(28);
        chatwindow.show(ci, showrole);
    }







    /// <summary>
    /// 进阶
    /// </summary>
    public void JinjieBtn()
    {
        // Copies the role before JinJie changes it, so the result window can compare the before
        // and after states.
        RoleInfo old = showrole.cloneData();

        // The fragment cost is read before JinJie runs and is stored negated so that addSuiPian
        // subtracts it.
        int jinjiecost = -showrole.getJinJieSuipian();

        // On success the local state and the UI are updated first and the server is told last. On
        // failure nothing happens.
        if (showrole.JinJie())
        {//进阶成功

            Music.PlayAudioOnce("ms/levelup");
            Main.self.bar.addSuiPian(jinjiecost);
            showrole.reCalculateProperty();
            jinjieWindow.show(old, showrole, true);
            ripage.init(showrole);
            ripage.hidebaseInfo();
            ripage.showShengXing();

            // Simulates a press on the third button of the page's button group to switch to that
            // tab.
            ripage.GetComponentInChildren<SingleSelectBtnGroup>().selectBtns[2].OnPointerDown(null);
            MSGRole.reqJinjie(showrole.config.key);
        }


    }


    /// <summary>
    /// 增加了经验
    /// </summary>
    /// <param name="buff"></param>
    public void onAddFeelvalueMSG(IRecvMSGData buff)
    {
        // Applies to the shown role only while this screen is active. Type 2 clears the date state
        // and plays the date-end effect, type 1 plays the chat effect, and then the experience is
        // added through the info panel. Any other role id, or the same role while the screen is
        // hidden, adds the experience directly to its entry in DataManager.myroles.
        ResRoleExp msg = Net2.deserMSG<ResRoleExp>(buff);

        if (msg.roleid == showrole.config.key && this.gameObject.activeSelf)
        {

            if (msg.type == 2)
            {
                showrole.clearDateSate();
                showYuehuiEffect(false);
            }

            if (msg.type == 1)
            {
                showYuehuiEffect(true);
            }

            ripage.baseInfo.addEXP(msg.exp);
        }
        else
        {
            Debug.Log("other role exp");

            DataManager.myroles[msg.roleid].addFeelValue(msg.exp);
        }
    }


    IEnumerator delayHide(GameObject obj)
    {
        yield return new WaitForSeconds(2.5f);
        obj.SetActive(false);
    }

    /// <summary>
    /// Lets the date-end effect be triggered from the editor's context menu without a server
    /// message.
    /// </summary>
    [ContextMenu("showYuhuieEffect")]
    void showYuhuieEffectTest()
    {
        showYuehuiEffect(false);
    }

    /// <summary>
    /// Turns on the common effect plus either the chat or the date variant. Each one is scheduled
    /// through FuncTask to switch off after 2.5 seconds.
    /// </summary>
    void showYuehuiEffect(bool isChatTxt)
    {
        yuehuiEndEffect.SetActive(true);

        if (isChatTxt)
        {
            yuehuiEndEffectChat.SetActive(true);
        }
        else
        {
            yuehuiEndEffectDate.SetActive(true);
        }

        FuncTask.doOnceAfter(2.5f, () =>
        {
            yuehuiEndEffect.SetActive(false);

        });
       

        if (isChatTxt)
        {

            FuncTask.doOnceAfter(2.5f, () =>
            {
                yuehuiEndEffectChat.SetActive(false);

            });
        }
        else
        {
            FuncTask.doOnceAfter(2.5f, () =>
            {
                yuehuiEndEffectDate.SetActive(false);
            });
        }
    }
}


/// <summary>
/// Each static helper fills one request object and sends it with its matching command through Net2.
/// None of them waits for a reply.
/// </summary>
public class MSGRole
{
    public static void sendChatScore(int rolekey, int score)
    {
        ReqRoleChat req = new ReqRoleChat();
        req.rolekey = rolekey;
        req.score = score;
        Net2.sendMSG<ReqRoleChat>(eCommand.reqRoleChat, req);
    }
    /// <summary>
    /// Multiplies score by a per-band config value for levels below 40, below 60, below 80, and 80
    /// or above. Example: level 55 with score 3 returns 3 times chatBaseExp60.
    /// </summary>
    static int getexp(int lv, int score)
    {
        if (lv < 40)
        {
            return score * DataManager.gameconfig.chatBaseExp40;
        }
        else if (lv < 60)
        {
            return score * DataManager.gameconfig.chatBaseExp60;
        }
        else if (lv < 80)
        {
            return score * DataManager.gameconfig.chatBaseExp80;
        }
        else
        {
            return score * DataManager.gameconfig.chatBaseExp100;
        }

    }
    public static void sendGiftScore(int rolekey, int id, int number)
    {
        ReqRoleGift req = new ReqRoleGift();
        req.rolekey = rolekey;
        req.commodityKey = id;
        req.number = number;
        Net2.sendMSG<ReqRoleGift>(eCommand.reqRoleGift, req);

    }

    public static void sendDateTime(int rolekey, int datekey)
    {
        ReqRoleDate req = new ReqRoleDate();
        req.dateKey = datekey;
        req.rolekey = rolekey;
        Net2.sendMSG<ReqRoleDate>(eCommand.reqRoleDate, req);
    }


    public static void reqDateExp(int rolekey)
    {
        ReqRoleDateExp req = new ReqRoleDateExp();
        req.roleKey = rolekey;
        Net2.sendMSG<ReqRoleDateExp>(eCommand.reqRoleDateExp,req);
    }

    public static void reqHecheng(int rolekey)
    {
        ReqRoleHeCheng req = new ReqRoleHeCheng();
        req.roleKey = rolekey;
        Net2.sendMSG<ReqRoleHeCheng>(eCommand.reqRoleHeCheng, req);
    }
    public static void reqJinjie(int rolekey)
    {
        ReqRoleJinJie req = new ReqRoleJinJie();
        req.roleKey = rolekey;
        Net2.sendMSG<ReqRoleJinJie>(eCommand.reqRoleJinJie, req);
    }

    /// <summary>
    /// The role key goes into the request's cardkey field.
    /// </summary>
    public static void reqChangePifuIndex(int rolekey, int index)
    {
        ReqChangeCardIndex rccr = new ReqChangeCardIndex();
        rccr.cardkey = rolekey;
        rccr.cardIndex = index;

        Net2.sendMSG<ReqChangeCardIndex>(eCommand.reqChangeCardIndex, rccr);
    }
}

/// <summary>
/// The protobuf field numbers 1 and 2 fix the wire layout, so renumbering them breaks compatibility
/// with data already exchanged.
/// </summary>
[ProtoBuf.ProtoContract]
public class chatItem
{
    [ProtoBuf.ProtoMember(1)]
    public string name;
    [ProtoBuf.ProtoMember(2)]
    public string content;

    /// <summary>
    /// protobuf-net creates instances through a parameterless constructor by default.
    /// </summary>
    public chatItem()
    {

    }
    public chatItem(string n, string c)
    {
        name = n;
        content=c;
    }
}
public class AVKitInitData
{
    public string channlID;
    public int renqiJuan;
    public string zhuboName;
    public string zhuboIMG;
    public int GZNumbers;
    public List<string> GZGXList;
    public List<chatItem> chatlist;
    public int jinQuan;
    public int yinQuan;
    public string playerName;
}
