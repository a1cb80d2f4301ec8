/*
 * Runs the challenge screen: show sets up the shared top bar and a perspective camera, shows the
 * fightLevel image and name, plays a level-change popup when the static flag is set, refreshes the
 * attack-team summary and asks the server for five opponents. onChangeGroup takes the reply and
 * resets the five ChallengeRole views built once from otherRoleViewTemp. hide restores the
 * orthographic camera, and back then runs the callback given to show or returns to Main.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using talrono.evderex;
using System.Collections.Generic;

public class ChallengeManager : MonoBehaviour
{
    public GameObject otherRoleViewTemp;
    public ChallengeOther otherView;

    public FightSet fightconfig;

    public Sprite emptSprite;

    public Text mydestxt, property;


    public Image duanwei;
    public Text duanweiDes;

    public CardHeadView[] headviews;

    //段位更改浮动描述
    public PointDownEvent duanweiEff;

    //显示描述 段位，积分等信息,应该放到Main界面的血量下面去
    public Image duanweiEffIMG;

    /// <summary>
    /// Five opponent views, created on the first show and reused afterward.
    /// </summary>
    ChallengeRole[] orderRole;
    UnityTimer changeGroupTimer;

    /// <summary>
    /// show reads and clears this flag, so the level-change popup plays once per setting.
    /// </summary>
    public static bool fightLevelChangeState = false;

    //挑战菜单
    public RectTransform toolParent;

    System.Action enac;
    bool hasScreenScale;
    // Use this for initialization

    void Start()
    {
        // Guarded so the screen scaling and position reset run only once for this instance.
        if (!hasScreenScale)
        {
            hasScreenScale = true;
            //屏幕缩放处理
            UICanvas.setScreenScale(GetComponent<Canvas>());
            transform.position = new Vector3(0, 0, 0);
        }
    }
    public void show(System.Action endac)
    {
        setHead();

        //打开动态的摄像机
        Main.self.cam.orthographic = false;
        Main.self.cam.fieldOfView = 53f;

        enac = endac;

        gameObject.SetActive(true);
        //更新下段位
        ResExtern.setIMG(duanwei, "dw/" + DataManager.fightLevel);

        //更新段位
        duanweiDes.text = dwanweiConfigLoader.GetConfig(DataManager.fightLevel).name;
        duanwei.preserveAspect = true;

        //确认段位有没有改变

        if (fightLevelChangeState)
        {
            fightLevelChangeState = false;
            Debug.Log("段位更改");

            duanweiEff.gameObject.SetActive(true);
            // Disabled now and enabled 2.2 seconds later by the task below.
            duanweiEff.enable = false;
            //更新段位特效图片
            ResExtern.setIMG(duanweiEffIMG, "dw/" + DataManager.fightLevel,

                () =>
                {
                    //设置图片为原始尺寸
                    duanweiEffIMG.SetNativeSize();
                }
            );

            FuncTask.doOnceAfter(2.2f, () => {
                duanweiEff.enable = true;
            });

        }
        freshTeamView(DataManager.getFightConfigRoleKeys(TeamType.jingong));


        //初始化挑战群体信息
        if (orderRole == null)
        {
            // Each view is parented into the matching otherView.cards slot at zero anchored
            // position, so otherView.cards needs five entries.
            orderRole = new ChallengeRole[5];
            for (int i = 0; i < 5; i++)
            {
                GameObject sc = Instantiate(otherRoleViewTemp);
                sc.gameObject.SetActive(true);
                sc.transform.localPosition = Vector3.zero;
                sc.transform.rotation = Quaternion.identity;
                sc.transform.SetParent(otherView.cards[i], false);
                ((RectTransform)sc.transform).anchoredPosition = Vector2.zero;
                orderRole[i] = sc.GetComponent<ChallengeRole>();
            }

        }
        //发送
        changeGroup(true);

        TalkingDataGA.OnEvent("挑战");
    }

    public bool hasShow()
    {
        return gameObject.activeSelf;
    }

    void setHead()
    {
        Main.self.bar.show((RectTransform)transform, ResValueType.none, ResValueType.tioazhanjuan, ResValueType.zuanshi);
        Main.self.bar.setBack(back);
        ////放在菜单下面
        Main.self.bar.transform.SetParent(toolParent, false);
    }



    public void hide()
    {
        //关闭动态的摄像机
        Main.self.cam.orthographic = true;
        gameObject.SetActive(false);
    }
    /// <summary>
    /// 挑战界面关闭
    /// </summary>
    public void back()
    {
        hide();
        if (enac != null)
        {
            enac();
        }
        else
        {
            Main.self.show();
        }

    }



    /// <summary>
    /// 刷新
    /// </summary>
    public void freshTeamView(List<int>rolekeys)
    {
        //结算积分,总战斗力
        float bj = DataManager.calculateFightRoleProperty(TeamType.jingong, PropertyType.baoji);

        float bjr;
        // Average crit per listed key: a total of 30 over 3 keys shows 10%. A zero total skips the
        // division.
        if (bj != 0)
        {
            bjr = bj / rolekeys.Count;
        }
        else
        {
            bjr = bj;
        }

        mydestxt.text = "战斗力：" + ((int)DataManager.calculateFightRoleProperty(TeamType.jingong, PropertyType.zhandouli)) + "\n积分：" + DataManager.fightLevelScore;
        property.text = "暴击:"+Math.Round(bjr,2)+"%    速度:" + (int)DataManager.calculateFightRoleProperty(TeamType.jingong, PropertyType.speed);

        // All three head views are filled; a slot beyond rolekeys or holding -1 gets null, shown
        // as an empty icon.
        for (int i = 0; i < 3; i++)
        {
            RoleInfo role = null;
            if (i< rolekeys.Count)
            {
                int k = rolekeys[i];
                if (k!= -1)
                {
                    role = DataManager.myroles[k];
                }
                else
                {
                    role = null;
                }
            }
            else
            {
                role = null;
            }
                 

            //没有该卡牌的空图标
            headviews[i].init(role);
        }

    }

    public void changeGroup(bool enterPage=false)
    {
        // The first call creates the timer and always sends. Later calls within 10 seconds are
        // refused with a countdown unless enterPage is set, so opening the page always refreshes;
        // at 3.4 seconds elapsed it shows 6 remaining.
        if (changeGroupTimer == null)
        {
            changeGroupTimer = new UnityTimer();
        }
        else if (changeGroupTimer.timeElapse < 10 && !enterPage)
        {
            PopWindow.showString("刷新要间隔10秒钟,剩余(" + (int)(10 - changeGroupTimer.timeElapse) + ")秒", 3);
            return;
        }
        // The handler is registered before the request so the reply reaches onChangeGroup.
        Net2.registRecvFunc(eCommand.resChangeGroup, onChangeGroup);
        MSGChallenge.sendChangeGroup();
        changeGroupTimer.start();


    }

    public void openFightOrder()
    {
        // Deactivates without hide(), so the camera stays perspective; the callback reactivates
        // this object directly.
        gameObject.SetActive(false);
        Main.self.forder.show(() =>
        {
            gameObject.SetActive(true);
        });
    }


    public void openFightConfig()
    {
        hide();
        fightconfig.show();

    }



    public void btnHuiFang()
    {
        PopWindow.showOKWindow("敬请期待");
    }

    public void btnPaiHang()
    {
        hide();
        // On return it reruns show with no callback, so a later back goes to Main.self.show.
        Main.self.forder.show(() => {
            //返回的时候重新打开这里的挑战界面
            show(null);
        },1);
    }

    public void btnCloseDuanweiEff()
    {
        duanweiEff.gameObject.SetActive(false);
    }

    void onChangeGroup(IRecvMSGData buff)
    {
        ResChangeGroup svrMsg = Net2.deserMSG<ResChangeGroup>(buff);

        otherView.setUpAnim();
        //更新群体信息

        orderRole[0].reset(svrMsg.plist[0]);
        orderRole[1].reset(svrMsg.plist[1]);
        orderRole[2].reset(svrMsg.plist[2]);
        orderRole[3].reset(svrMsg.plist[3]);
        orderRole[4].reset(svrMsg.plist[4]);

    }

}
