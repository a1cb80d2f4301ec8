/*
 * Shows one resource value in a bar: show binds a ResValueRef, sets icon and text, and makes
 * OnValueChange the ref's changeEvent so later changes rewrite the text and flash changeEff. A
 * maxValue of -1 prints the bare value; any other maxValue prints "value/max", counted in
 * ten-thousands above 99999.
 */
using UnityEngine;
using UnityEngine.UI;

public class BarResItem : MonoBehaviour
{
    public Text numbertxt;
    public GameObject changeEff;
    public Image icon;

    /// <summary>
    /// Bound value; show assigns its changeEvent with =, so a previous listener on the same ref is
    /// replaced, not added to.
    /// </summary>
    public ResValueRef v;
    //一个显示和值的标记
    public int maxValue;

    //图片方面的操作
    public ResValueType restype;
    //用于显示属性图片
    public void show(ResValueRef vc,Sprite sp,ResValueType t)
    {
        gameObject.SetActive(true);
        v = vc;
        restype = t;
        icon.sprite = sp;

        if (maxValue!=-1)
        {
            if (v.value > 99999)
            {
                // Integer division drops the remainder: 123456 shows as "12万/" followed by
                // maxValue.
                numbertxt.text = (v.value / 10000) + "万" + "/" + maxValue;
            }
            else
            {
                numbertxt.text = v.value + "/" + maxValue;
            }

        }
        else
        {
            numbertxt.text = v.value.ToString();
        }
        vc.changeEvent = OnValueChange;
    }

    /// <summary>
    /// Returns early when the main view and bar are hidden or when numbertxt is missing or
    /// inactive; any exception while formatting is only logged.
    /// </summary>
    public void OnValueChange(int v)
    {
        //如果主界面是没有显示的话，则不显示了
        if (!Main.self.gameObject.activeSelf&&!Main.self.bar.gameObject.activeInHierarchy)
        {
            return;
        }
        //值改变了
        if (numbertxt == null)
        {
            return;
        }
        //如果数字控件已经有值了，但是没有激活，这样没什么用
        if (!numbertxt.gameObject.activeInHierarchy)
        {
            return;
        }

        try
        {
            numbertxt.text = v.ToString();
            if (maxValue != -1)
            {

                if (v > 99999)
                {
                    numbertxt.text = (v / 10000) + "万" + "/" + maxValue;
                }
                else
                {
                    numbertxt.text = v + "/" + maxValue;

                }
            }
            else
            {
                numbertxt.text = v.ToString();
            }

            //特效
            if (gameObject.activeSelf && changeEff != null)
            {
                changeEff.SetActive(true);
            }
        }
        catch
        {
            Debug.LogError("res change error");
        }
    }

    public void hide()
    {
        gameObject.SetActive(false);

    }
    public void onbtn()
    {
        Main.self.zuanshisc.show(false);
    }

}
