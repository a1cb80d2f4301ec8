/*
 * A serializable helper for a stage screen that shows a resource counter and, on click, spends one
 * unit and animates a marker into one of three fixed slots. init must run first: it stores the
 * Tollgate, hides both markers and the button, and binds the counter text to resource changes. The
 * first click places the first marker at the index from getMinScoreIndex, the second places the
 * other marker at the index from getSecendScoreIndex, and clicks after that do nothing. With no
 * units left, a purchase prompt is shown instead.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using talrono.evderex;

[Serializable]
public class LingGan{

    public Animator anim;
    public Animator anim1;
    public RectTransform animObj;
    public RectTransform animObj1;
    public GameObject Btnview;
    public Text number;
    Tollgate t1;

    public LingGan()
    {
        
    }
    public void init(Tollgate t)
    {
        t1 = t;
        animObj.gameObject.SetActive(false);
        animObj1.gameObject.SetActive(false);
        Btnview.SetActive(false);
        // This is an assignment, not +=, so it replaces any earlier handler and only the latest
        // LingGan gets change events.
        DataManager.playerinfo.linggan.changeEvent = lingGanView;
        number.text = DataManager.playerinfo.linggan.value.ToString();
    }
    void lingGanView(int n)
    {
        // While the text is inactive in the hierarchy, changes are dropped and the shown number
        // stays stale until init sets it again.
        if (number != null && number.gameObject.activeInHierarchy)
            number.text = n.ToString();
    }
    public void show()
    {
 
        Btnview.SetActive(true);
    }
    public void hide()
    {
            Btnview.SetActive(false);
            animObj.gameObject.SetActive(false);
            animObj1.gameObject.SetActive(false);
    }

    public void click()
    {
        // An active second marker means both markers are placed, so further clicks are ignored.
        if (animObj1.gameObject.activeSelf) return;
        
        // LingGan is a plain class, not a MonoBehaviour, so it starts its coroutine on
        // FuncTask.self.
        FuncTask.self.StartCoroutine(doone());
    }

    IEnumerator doone()
    {
        // With fewer than 1 unit nothing is spent: the coroutine waits on the confirm window's
        // state, opens Main.self.zuanshisc on yes, and ends either way.
        if (DataManager.playerinfo.linggan.value < 1)
        {
            WaitBoolState state = PopWindow.showSelectWindow("灵感不足,是否购买");
            yield return state;
            if(state.stateResult)
                Main.self.zuanshisc.show(false);
            yield break;
        }
        // The local count drops at once and the server is told with an empty CommonCMD; no reply
        // is waited for.
        DataManager.playerinfo.linggan.add(-1);
        Net2.sendMSG(eCommand.reqUseLingGan, new CommonCMD());
        int hideIndex;
        // The first marker being inactive means this is the first use, so the lowest-score index
        // is chosen; otherwise the second-lowest index is used for the second marker.
        if (animObj.gameObject.activeSelf==false)
        {
            hideIndex = t1.getMinScoreIndex();
        }
        else
        {
            hideIndex = t1.getSecendScoreIndex();
        }

        // Each index has its own slot at x -7: 0 goes to y 197, 1 to y 61.5, and 2 to y -82.7. The
        // marker first appears at (285.6, 423.3) for one second, then jumps to the slot and
        // animator integer "a" is set to 1. Any other index places no marker.
        switch (hideIndex)
        {
            case 0:
                if (animObj.gameObject.activeSelf == false)
                {
                    animObj.gameObject.SetActive(true);
                    anim.gameObject.SetActive(true);
                    animObj.anchoredPosition = new Vector2(285.6f, 423.3f);
                    yield return new WaitForSeconds(1f);
                    animObj.anchoredPosition = new Vector2(-7f, 197f);
                    anim.SetInteger("a", 1);
                }
                else
                {
                    animObj1.gameObject.SetActive(true);
                    anim1.gameObject.SetActive(true);
                    animObj1.anchoredPosition = new Vector2(285.6f, 423.3f);
                    yield return new WaitForSeconds(1f);
                    animObj1.anchoredPosition = new Vector2(-7f, 197f);
                    anim1.SetInteger("a", 1);
                }
                break;
            case 1:
                if (animObj.gameObject.activeSelf == false)
                {
                    animObj.gameObject.SetActive(true);
                    anim.gameObject.SetActive(true);
                    animObj.anchoredPosition = new Vector2(285.6f, 423.3f);
                    yield return new WaitForSeconds(1f);
                    animObj.anchoredPosition = new Vector2(-7f, 61.5f);
                    anim.SetInteger("a", 1);
                }
                else
                {
                    animObj1.gameObject.SetActive(true);
                    anim1.gameObject.SetActive(true);
                    animObj1.anchoredPosition = new Vector2(285.6f, 423.3f);
                    yield return new WaitForSeconds(1f);
                    animObj1.anchoredPosition = new Vector2(-7f, 61.5f);
                    anim1.SetInteger("a", 1);
                }
                break;
            case 2:
                if (animObj.gameObject.activeSelf == false)
                {
                    animObj.gameObject.SetActive(true);
                    anim.gameObject.SetActive(true);
                    animObj.anchoredPosition = new Vector2(285.6f, 423.3f);
                    yield return new WaitForSeconds(1f);
                    animObj.anchoredPosition = new Vector2(-7f, (-82.7f));
                    anim.SetInteger("a", 1);
                }
                else
                {
                    animObj1.gameObject.SetActive(true);
                    anim1.gameObject.SetActive(true);
                    animObj1.anchoredPosition = new Vector2(285.6f, 423.3f);
                    yield return new WaitForSeconds(1f);
                    animObj1.anchoredPosition = new Vector2(-7f, (-82.7f));
                    anim1.SetInteger("a", 1);
                }
                break;

        }

        yield return new WaitForSeconds(0.833f);
        
        

    }

    
}
