/*
 * Fills four stat labels from a RoleInfo, adding the xiezhanRole's blood and ak when one is set.
 * Critical is rounded to two decimals and shown with a percent sign, so 12.3456 becomes 12.35%.
 */
using UnityEngine;
using UnityEngine.UI;

public class RolePropertyWindow : MonoBehaviour
{
    public Text blood;
    public Text ak;
    public Text speed;
    public Text cri;
    public void init(RoleInfo ri)
    {
        if (ri.xiezhanRole != null)
        {
            blood.text = (ri.blood + ri.xiezhanRole.blood).ToString();
        }
        else
        {
            blood.text = ri.blood.ToString();
        }

        if (ri.xiezhanRole != null)
        {
            ak.text = (ri.ak + ri.xiezhanRole.ak).ToString();
        }
        else
        {
            ak.text = ri.ak.ToString();
        }
        
        speed.text = ri.speed.ToString();

        cri.text = System.Math.Round(ri.critical, 2).ToString()+"%";
    }
}
