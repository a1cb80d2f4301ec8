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

    PackElement_CZ cz;

    public void show(rechargeConfig rc, vipConfig vc, PackElement_CZ cz)
    {
        this.cz = cz;
        gameObject.SetActive(true);
        namet.text = rc.name + "(售价:" + rc.money + "元)";
        privileget.text = vc.privilege;
    }

    public void buyBtn()
    {
        gameObject.SetActive(false);
        cz.pay();
    }
}
