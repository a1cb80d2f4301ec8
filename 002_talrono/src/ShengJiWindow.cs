/*
 * Plays a staged level-up panel comparing two RoleInfo snapshots. The show coroutine fills in old,
 * new and gained values, reveals the rows one by one with short waits, and ends with the unlock
 * counts. It blocks UI input during the animation and lets it back in afterwards, except at guide
 * step 9. onClose hides every row so the next show starts from hidden, and moves the guide on at
 * steps 8 and 10.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ShengJiWindow : MonoBehaviour
{
    public GameObject shengjiEffect;

    public GameObject lvitem;
    public GameObject blooditem;
    public GameObject akitem;
    public GameObject speeditem;
    public GameObject criitem;
    public GameObject unlockitem;

    public Text prelv;
    public Text curlv;

    public Text preblood;
    public Text curblood;
    public Text addblood;

    public Text preak;
    public Text curak;
    public Text addak;

    public Text prespeed;
    public Text curspeed;
    public Text addspeed;

    public Text precri;
    public Text curcri;
    public Text addcri;

    public Text chat;
    public Text date;
    public Text card;

    public GameObject chateffect;
    public GameObject dateeffect;
    public GameObject cardeffect;
    public Text alerttxt;

    public Text efflv;

    public System.Action ac;
    /// <summary>
    /// The caller must run this with StartCoroutine. preinfo is the state before the change and
    /// info the state after.
    /// </summary>
    public IEnumerator show(RoleInfo preinfo, RoleInfo info)
    {
        ac = null;
        

        if (DataManager.yindaoStep == 9)
        {
            //暂时关闭结束战斗的说话人物,所在的弹框
            if (Main.self.ydct.hasShow)
            {
                Main.self.ydct.transform.parent.gameObject.SetActive(false);
            }
            
        }
        if (DataManager.yindaoStep == 8)
        {
            PopWindow.startUIInput();
        }

        // Blocks input only when PopWindow's stopInput object is not already active.
        if (!PopWindow.self.stopInput.activeSelf)
        {
            PopWindow.stopUIInput();
        }

        prelv.text = preinfo.lv.ToString();
        curlv.text = info.lv.ToString();
        efflv.text = info.lv.ToString();

        preblood.text = preinfo.blood.ToString();
        preak.text = preinfo.ak.ToString();
        prespeed.text = preinfo.speed.ToString();
        precri.text = System.Math.Round(preinfo.critical, 2).ToString() + "%";

        curblood.text = info.blood.ToString();
        curak.text = info.ak.ToString();
        curspeed.text = info.speed.ToString();
        curcri.text = System.Math.Round(info.critical,2).ToString()+"%";

        // Gains are new minus old, so blood going from 1200 to 1350 shows 150. Critical is rounded
        // to two decimals after subtracting.
        addblood.text = (info.blood - preinfo.blood).ToString();
        addak.text = (info.ak - preinfo.ak).ToString();
        addspeed.text = (info.speed - preinfo.speed).ToString();
        addcri.text = (System.Math.Round((info.critical - preinfo.critical),2)).ToString()+"%";
        gameObject.SetActive(true);
        shengjiEffect.gameObject.SetActive(true);
        alerttxt.enabled = false;
        // Timing: 0.7 seconds before the level row, then 0.3 seconds before each stat row and once
        // more before the unlock section, about 2.2 seconds in total.
        yield return new WaitForSeconds(0.7f);

        lvitem.gameObject.SetActive(true);

        yield return new WaitForSeconds(0.3f);
        blooditem.SetActive(true);

        yield return new WaitForSeconds(0.3f);
        akitem.SetActive(true);

        yield return new WaitForSeconds(0.3f);
        speeditem.SetActive(true);

        yield return new WaitForSeconds(0.3f);
        criitem.SetActive(true);
        yield return new WaitForSeconds(0.3f);

        // Unlock gains are differences in counts between the snapshots, with dates counted from
        // the config list for charm type and level. Example: 2 chats before and 3 after shows +1.
        int chatUnlockadd = info.getUnlockChatNumber() - preinfo.getUnlockChatNumber();
        int dateUnlock = ConfigExtern.getRoleDataUnlocked(info.config.charmtype,info.lv).Count - ConfigExtern.getRoleDataUnlocked(preinfo.config.charmtype,preinfo.lv).Count;
        int cardUnlock = info.getUnlockCardNumber() - preinfo.getUnlockCardNumber();


        // With no gains the whole unlock row is hidden. Otherwise each entry's parent is shown
        // only when its gain is positive.
        if (chatUnlockadd == 0 && dateUnlock == 0 && cardUnlock == 0)
        {
            unlockitem.SetActive(false);
        }
        else
        {
            unlockitem.SetActive(true);
            if (chatUnlockadd > 0)
            {
                chat.transform.parent.gameObject.SetActive(true);
                chat.text = "聊天+" + chatUnlockadd.ToString();
            }
            else
            {
                chat.transform.parent.gameObject.SetActive(false);
            }
             if (dateUnlock > 0)
            {
                date.transform.parent.gameObject.SetActive(true);
                date.text = "邀约+" + dateUnlock.ToString();
            }
            else
            {
                date.transform.parent.gameObject.SetActive(false);
            }
             if (cardUnlock > 0)
            {
                card.transform.parent.gameObject.SetActive(true);
                card.text = "衣柜+" + cardUnlock.ToString();
            }
            else
            {
                card.transform.parent.gameObject.SetActive(false);
            }
        }
        
        // These three effects are switched on whether or not unlockitem is visible.
        chateffect.SetActive(true);

        yield return new WaitForSeconds(0.2f);
        dateeffect.SetActive(true);

        yield return new WaitForSeconds(0.2f);
        cardeffect.SetActive(true);
        yield return new WaitForSeconds(0.5f);

        alerttxt.enabled = true;
        // At step 9 input stays blocked after the animation.
        if (DataManager.yindaoStep != 9)
        {
            PopWindow.startUIInput();
        }
    }

    /// <summary>
    /// Hides every row and effect, because show only ever switches them on. At guide step 8 it
    /// saves step 9 and ends the guide chat. At step 10 it re-enables input and calls clickXiHao.
    /// </summary>
    public void onClose()
    {
        shengjiEffect.gameObject.SetActive(false);

        lvitem.gameObject.SetActive(false);
        blooditem.SetActive(false);
        akitem.SetActive(false);
        speeditem.SetActive(false);
        criitem.SetActive(false);
        unlockitem.SetActive(false);

        chateffect.SetActive(false);
        dateeffect.SetActive(false);
        cardeffect.SetActive(false);
        alerttxt.enabled = false;

        gameObject.SetActive(false);

        if (DataManager.yindaoStep == 8)
        {
          DataManager.saveYindaoStep(9);
          YDFuncs.endChat();
        }
        else if (DataManager.yindaoStep == 10)
        {
            PopWindow.startUIInput();
            YDFuncs.clickXiHao();
        }
    }
}
