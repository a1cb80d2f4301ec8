/*
 * MyPackData pairs a commodityConfig with a count, built either from a config or from a key looked
 * up in commodityConfigLoader. PackElement_pack shows one such entry in the GiftPack grid, moves
 * the shared highlight onto it on press and opens the use window unless the pack was entered as
 * like. reduce lowers the count and removes the entry from DataManager.mypack when it reaches
 * zero.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MyPackData
{
    public commodityConfig config;
    public int commodityNumber;

    public MyPackData(int number,commodityConfig info)
    {
        config = info;
        commodityNumber = number;
    }

    public MyPackData(int number,int key)
    {
        config = commodityConfigLoader.GetConfig(key);
        commodityNumber = number;
    }
}

public class PackElement_pack : PackElement, IPointerDownHandler
{
    public GiftPack mypack;
    public Image type, icon;
    public Text number;

    public override void onCreated(float r)
    {
        base.onCreated(r);
    }

    public override void resetView(bool isNumberChange)
    {
        base.resetView(isNumberChange);
        MyPackData commodity = getData<MyPackData>();
        icon.gameObject.SetActive(true);
        type.sprite = CommodityView.getCommodityTypeSPS(commodity.config.type);
        if(type.sprite == null)
        {
            type.enabled = false;
        }
        else
        {
            type.enabled = true;
        }
        ResExtern.setIMG(icon, "icon/" + commodity.config.iconres);
        number.text = "x" + commodity.commodityNumber.ToString();
    }

    protected override void clearView(object p)
    {
        icon.gameObject.SetActive(false);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if(getData<MyPackData>() != null)
        {
            onClick();
        }
    }

    private void onClick()
    {
        setSelState();
        if (Main.self.pack.entertype != GiftPack.EnterType.like)
        {
            mypack.use.show(this);
        }
    }

    public void reduce(int number)
    {
        MyPackData commodity = getData<MyPackData>();
        // Example: with 5 held, reduce(2) leaves 3 and redraws; then reduce(3) reaches 0, clears
        // the view and removes the key; reduce(4) on 3 only logs an error and changes nothing.
        if (commodity.commodityNumber > number)
        {
            commodity.commodityNumber -= number;
            resetView(true);//刷新界面
        }
        else if (commodity.commodityNumber == number)
        {
            commodity.commodityNumber -= number;
            this.clearView(null);
            DataManager.mypack.Remove(commodity.config.key);
        }
        else
        {
            Debug.LogError("error reduce number:" + number);
        }
    }

	public void setSelState()
    {
        mypack.lightIMG.enabled = true;
        // worldPositionStays is false, so the highlight takes the new parent's space before being
        // anchored at zero.
        mypack.lightIMG.transform.SetParent(this.transform, false);
        mypack.lightIMG.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
    }
}
