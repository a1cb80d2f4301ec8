/*
 * Pops up obtained items and feeds them one by one, every 0.2 s, into three reused CommodityView
 * slots; hide resets the slots and effects and closes the popup.
 */
using UnityEngine;
using System.Collections;

public class HuoquWupinTishi : MonoBehaviour {
    public GameObject[] effobj;
    public CommodityView[] cv;
    public HuoquWupinTishi()
    {
        
    }
    //一次显示三个物品
    public void show(MyPackData[] info)
    {
        if (info.Length == 0) return;
        this.gameObject.SetActive(true);
        StartCoroutine(showProc(info));
    }
    public bool hasShow()
    {
        return this.gameObject.activeSelf;
    }
    IEnumerator showProc(MyPackData[] info)
    {
        for (int i = 0; i < info.Length; i++)
        {
            // Slots repeat by i % 3, so with five items the fourth and fifth overwrite slots 0 and
            // 1.
            int viewindex = i % 3;
            cv[viewindex].init(info[i]);
            yield return new WaitForSeconds(0.2f);
        }
    }
    public void hide()
    {
        for(int i=0;i<3;i++)
        {
            effobj [i].SetActive (false);
            cv[i].hide();
        }
        this.gameObject.SetActive(false);
    }
}
