/*
 * Draws one role card cell in a scrolling pack from the RoleInfo held in data, choosing between a
 * composed card frame, a shard view with a compose button, a date timer and a highlight badge.
 * resetView first hides everything, then turns on only what the role's state calls for; clearView
 * and the visibility callbacks load and release the role icon as cells scroll. Clicks open
 * interaction windows when the parent is named "rc" and try to place the role on a fight site when
 * the pack is named "fc". Composing registers OnHeCheng, sends the request, then updates the role
 * and redraws after the result window's callback.
 */
using UnityEngine;
using UnityEngine.UI;
using talrono.evderex;
using UnityEngine.EventSystems;

public class PackElement_Card : PackElement,IPointerClickHandler {
    public GameObject lineimg;

    public YuehuiTimer yuehui;
    public GameObject yuehuiEndObj;
    public GameObject hechengBtn;

    public SuiPianView suipianView;
    public CardFrame cardframe;
    public Image hd;

    public Image chuzhanIMG;
    public Image xiezhanIMG;

    public RoleInfo getRoleInfo()
    {
        // data is cast directly, so a payload of another type throws; null data gives null, which
        // resetView and the click handlers check for.
        return (RoleInfo)data;
    }

    public override void onCreated(float r)
    {
        base.onCreated(r);
        // The frame starts hidden; resetView shows it only for composed or composable roles.
        cardframe.gameObject.SetActive(false);
    }

    protected override void clearView(object p)
    {
        // p must be a boxed bool; true also destroys the loaded role icon before everything else
        // is hidden.
        bool need = (bool)p;

        if (need)
        {
            cardframe.destoryRoleIcon();
        }
        suipianView.hide();
        cardframe.gameObject.SetActive(false);
        hechengBtn.SetActive(false);
        yuehui.gameObject.SetActive(false);
        yuehuiEndObj.SetActive(false);
        chuzhanIMG.enabled = false;
    }

    public override void resetView(bool isNumberChange)
    {
        base.resetView(isNumberChange);
        // Row and column are joined with no separator, e.g. row 2, column 3 gives "item23".
        transform.name = "item" + elementRowIndex + elementClomnIndex;
        RoleInfo r = getRoleInfo();
        // Everything is hidden first so a recycled cell shows nothing left over from its previous
        // role.
        hd.enabled = false;
        cardframe.gameObject.SetActive(false);
        suipianView.hide();
        hechengBtn.SetActive(false);
        yuehui.gameObject.SetActive(false);
        yuehuiEndObj.SetActive(false);
        if (r==null)
        {
            chuzhanIMG.enabled = false;
            xiezhanIMG.enabled = false;
            return;
        }

        chuzhanIMG.enabled = r.isFighting;
        xiezhanIMG.enabled = r.isInXieZhan;

        // Three exclusive states are handled: already composed, composable now, or shards only.
        if (r.hasHecheng())
        {
            suipianView.hide();
            cardframe.gameObject.SetActive(true);
            cardframe.init(r);
            // With a date: a running one shows the countdown with dateEnd as its finish callback;
            // a finished one shows the badge and the end marker at once.
            if (r.hasYuehui())
            {
                if (r.isYueHui())
                {
                    yuehui.gameObject.SetActive(true);
                    yuehui.setTime(r.dateRemainSetTime, r.dateRemainSeconds, dateEnd);
                }
                else
                {
                    hd.enabled = true;
                    dateEnd();
                }
            }
            else
            {
                yuehui.gameObject.SetActive(false);
                if (r.canJinjie())
                {
                    hd.enabled = true;
                }
                else
                {
                    // canAddlvUp starts true and is cleared by any slot that is not notOwn; the
                    // first canZB slot stops the loop and sets canZuangbei. Example: notOwn,
                    // notOwn, canZB gives canZuangbei true, so the badge shows.
                    bool canAddlvUp = true;
                    bool canZuangbei = false;
                    for (int i = 0; i < 6; i++)
                    {
                        if (r.getZhuangBeiState(i) == ZBState.canZB)
                        {
                            canZuangbei = true;
                            break;
                        }
                        else
                        {
                            if (r.getZhuangBeiState(i) != ZBState.notOwn)
                            {
                                canAddlvUp = false;
                            }

                        }
                    }
                    // A pinjie of 11 or more turns that signal off whatever the slots said.
                    if (r.pinjie >= 11)
                    {
                        canAddlvUp = false;
                    }
                    if (canAddlvUp || canZuangbei)
                    {
                        hd.enabled = true;
                    }
                }
            }
        }
        else if (r.canHecheng())
        {
            setCanHechengViewState(r);
            cardframe.gameObject.SetActive(true);
            cardframe.init(r);
            cardframe.setGray();
            hd.enabled = true;
        }
        else
        {
            setSuiPianViewState(r);
            // Shard-only roles stop here with the frame still hidden.
            return;
        }

    }

    /// <summary>
    /// Called by the timer when the countdown ends, or directly by resetView for a finished date;
    /// the end marker it shows is what OnPointerClick later consumes.
    /// </summary>
    void dateEnd()
    {
        yuehui.gameObject.SetActive(false);
        yuehuiEndObj.SetActive(true);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        RoleInfo r = getRoleInfo();
        if (r == null)
        {
            return;
        }
        // Interaction opens only for cells under a parent named "rc" and only while no date is
        // running.
        if (transform.parent.name == "rc" && !r.isYueHui())
        {

            // An active end marker means a finished date is pending; the click clears it and opens
            // the interaction that grants date experience.
            if (yuehuiEndObj.activeSelf)
            {
                yuehuiEndObj.SetActive(false);
                Main.self.rc.OpenRoleInteractWithDeteExp(r);
            }
            else if (r.hasHecheng() && !r.hasYuehui())
            {
                Main.self.rc.OpenRoleInteract(r);
            }
            Main.self.popui.hideYinaoHand();
        }

        // Runs on every click with data; it only acts when the pack is named "fc".
        trySetToFightSite();
    }



    public bool trySetToFightSite()
    {
        RoleInfo r = getRoleInfo();
        if (r == null)
        {
            return false;
        }
        // Only the "fc" pack places roles; an uncomposed role shows a popup and returns false.
        if (pack.transform.name == "fc")
        {

            if (r.hasHecheng())
            {
                Main .self.fightconfig.addRoleToSite(r);
                return true;
            }
            PopWindow.showString("卡牌未合成", 1);
        }
        return false;
    }

    void setCanHechengViewState(RoleInfo ri)
    {
        suipianView.hide();
        hechengBtn.SetActive(true);
    }

    void setSuiPianViewState(RoleInfo ri)
    {
        hechengBtn.SetActive(false);
        suipianView.show(ri);
    }

    public void heChengBtn()
    {
        RoleInfo r = getRoleInfo();

        // The request goes out only when hechengSuiPian returns true; the handler is registered
        // before sending so the reply is caught, and the wait view stays up until the result
        // window's callback.
        if (r.hechengSuiPian())
        {
            Main.self.rc.openWaitView();
            hechengBtn.gameObject.SetActive(false);

            Net2.registRecvFunc(eCommand.resRoleHeCheng, OnHeCheng);
            MSGRole.reqHecheng(r.config.key);

        }
    }

    void OnHeCheng(IRecvMSGData data)
    {
        Music.PlayAudioOnce("ms/levelup");
        hd.enabled = false;

        // The role is set to level 1 with the replied star and its properties recomputed before
        // the result window shows it.
        ResRoleHeCheng rr = Net2.deserMSG<ResRoleHeCheng>(data);
        RoleInfo r = getRoleInfo();
        r.lv = 1;
        r.roleStar = rr.star;
        r.reCalculateProperty();


        Main.self.rc.hechengWindow.show(r,
            delegate
            {
                Main.self.rc.closeWaitView();
                // onHecheng and the redraw run only when the reply's role key matches this cell's
                // role; the wait view closes either way.
                if (r.config.key == rr.roleKey)
                {
                    r.onHecheng(rr.star);
                    resetView(false);
                }
                else
                {
                    Debug.LogError("hecheng role key error:" + rr.roleKey);
                }

            });

    }

    /// <summary>
    /// Leaving view destroys the role icon unless, in the "fc" pack, the role sits on a fight site,
    /// so placed roles keep their icon.
    /// </summary>
    protected override void OnInVisible()
    {
        if (data == null)
        {
            return;
        }
        if (!cardframe.hasInit)
        {
            return;
        }
        bool inFight = false;
        RoleInfo r = getRoleInfo();
        if (pack.name == "fc")
        {
            FightSetSite[] FSS = Main.self.fightconfig.fs;
            for (int i = 0; i < FSS.Length; i++)
            {
                if (r == null)
                {
                    Debug.Log(elementRowIndex + "," + elementClomnIndex);
                }
                if (FSS[i].hasRole() && FSS[i].getRoleKey() == r.config.key)
                {
                    inFight = true;
                }
            }
        }
        if (!inFight)
        {
            cardframe.destoryRoleIcon();
        }

    }
    protected override void OnVisible()
    {
        if (data == null)
        {
            return;
        }
        if (!cardframe.hasInit)
        {
            return;
        }
        // The icon is reloaded only for cells whose frame was initialised by an earlier resetView.
        cardframe.loadRoleIcon();

    }
}
