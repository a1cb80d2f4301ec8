/*
 * Shows one commodityConfig as a shop entry through the serializable TaoBaoItem, and on click
 * passes the config to the TaobaoCity and moves the shared selection image onto this row.
 * clearView hides the item's icon parent, which init shows again.
 */
using UnityEngine;
using UnityEngine.UI;

public class PackElement_commodity : PackElement,UnityEngine.EventSystems.IPointerClickHandler
{
    public TaoBaoItem item;
    public TaobaoCity city;

    private commodityConfig info
    {
        get
        {
            return (commodityConfig)data;
        }
    }

	public override void onCreated(float r)
	{
		base.onCreated(r);
	}

    public override void resetView(bool isNumberChange)
    {
        base.resetView(isNumberChange);
        commodityConfig c = this.getData<commodityConfig>();
        item.init(c);
    }

	protected override void clearView(object p)
	{
        base.clearView(p);
        item.hide();
	}

	public void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
	{
		if(info != null)
        {
            city.onItemSel(info);
            setTaoBaoSelView(transform);
        }
	}

    public static void setTaoBaoSelView(Transform transform)
    {
        Main.self.taobao.selIMG.enabled = true;
        // SetParent keeps world position, so anchoredPosition is zeroed afterwards to place the
        // image at the new parent's anchor; selIMG is one shared image, so selecting a row takes
        // it from the previous one.
        Main.self.taobao.selIMG.transform.SetParent(transform, true);
        ((RectTransform)Main.self.taobao.selIMG.transform).anchoredPosition = Vector2.zero;
    }
}

[System.Serializable]
public class TaoBaoItem
{
    public Text name;
    public Text price;
    public Image icon,type;

    public void init(commodityConfig cc)
    {
        icon.transform.parent.gameObject.SetActive(true);
        name.text = cc.name;
        price.text = cc.priceIn.ToString();
        ResExtern.setIMG(icon, "icon/" + cc.iconres);
        type.sprite = CommodityView.getCommodityTypeSPS(cc.type);
        if (type.sprite == null)
        {
            type.enabled = false;
        }
        else
        {
            type.enabled = true;
        }
    }

    public void hide()
    {
        icon.transform.parent.gameObject.SetActive(false);
    }
}
