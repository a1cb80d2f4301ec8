using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The privilege (monthly card) panel of the recharge page. PackElement_CZ opens it for keys below 5
/// instead of paying at once; its buy button pays through that row, whose resBuy takes the reply.
/// </summary>
public class TeQuanWindow : MonoBehaviour
{
    public Text namet;
    public Text privileget;
    public Text rewardt;
    public Text remaint;

    PackElement_CZ cz;

    /// <summary>
    /// The reward line shows what a purchase grants, doubled on the first one. The remaining days
    /// show only while this privilege is the player's current one.
    /// </summary>
    public void show(rechargeConfig rc, vipConfig vc, PackElement_CZ cz)
    {
        this.cz = cz;
        gameObject.SetActive(true);
        namet.text = rc.name + "(售价:" + rc.money + "元)";
        privileget.text = vc.privilege;
        CZData d = cz.getData<CZData>();
        commodityConfig reward = commodityConfigLoader.GetConfig(PackElement_CZ.castToPackKey(rc.key));
        rewardt.text = reward.name + "x" + PackElement_CZ.castToPackNumber(d) + (d.isFirstCZ ? ",首次购买翻倍" : "");
        if (DataManager.vipInfo != null && DataManager.vipInfo.vipkey == rc.key && DataManager.vipInfo.remainDays > 0)
        {
            remaint.text = "剩余" + DataManager.vipInfo.remainDays + "天";
        }
        else
        {
            remaint.text = string.Empty;
        }
    }

    public void buyBtn()
    {
        gameObject.SetActive(false);
        cz.pay();
    }
}
