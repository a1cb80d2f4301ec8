/*
 * Drives the new-like markers for the role shown in Main.self.rc.ri, so that screen must already
 * hold a role. Opening the likes hides the marker, asks the server to clear the new state only
 * when something is new, and at guide step 10 blocks input for 0.8 seconds before showing the
 * click hint.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShengJiInfo : MonoBehaviour
{
    public Image hdLike;
    public Image hdSJ;
    public void init()
    {
        hdSJ.enabled = hasNewLike();
    }
    public void show()
    {
        gameObject.SetActive(true);
        hdSJ.enabled = false;
        hdLike.enabled = hasNewLike();

    }
    public void hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// True when any item in likeList or verylikeList is flagged new. Both lists empty give false.
    /// </summary>
    public bool hasNewLike()
    {
        foreach (LikeItem li in Main.self.rc.ri.showrole.likeList)
        {
            if (li.isNew)
            {
                return true;
            }
        }
        foreach (LikeItem li in Main.self.rc.ri.showrole.verylikeList)
        {
            if (li.isNew)
            {
                return true;
            }
        }
        return false;
    }

    public void btnShowLike()
    {
        Debug.Log("showLike");
        hdLike.enabled = false;
        if (hasNewLike())
        {

            Debug.Log("like msg");
            talrono.evderex.CommonCMD cc = new talrono.evderex.CommonCMD();
            cc.cmd = Main.self.rc.ri.showrole.config.key;
            cc.attachInfo = "k";
            Net2.sendMSG<talrono.evderex.CommonCMD>(talrono.evderex.eCommand.reqClearLikeState,cc);
        }
        Main.self.rc.ri.likeWindow.show(Main.self.rc.ri.showrole);
        if (DataManager.yindaoStep == 10)
        {
            YDFuncs.stopInput();


            FuncTask.doOnceAfter(0.8f, () =>
            {
                YDFuncs.cancelInput();
                YDFuncs.showClickTishi();
            });
        }
        
    }
}
