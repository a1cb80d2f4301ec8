/*
 * Result popup after a run: open shows the distance, and closeBtn hides it and passes cr's walked
 * and maximum lengths to cr.onEnd.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarEndWindow : MonoBehaviour {
    //行走
    public CarRun cr;
    public Text showtxt;

    public void open(int walklen)
    {
        gameObject.SetActive(true);
        showtxt.text = "跑了：" + walklen+"米";
    }
    //关闭触发
   public void closeBtn()
    {
        gameObject.SetActive(false);
        if (cr.onEnd!=null)
        {
            cr.onEnd((int)cr.walkLen, cr.maxWalkLen);
        }
    }
}
