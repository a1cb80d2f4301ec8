/*
 * Shows one ServerInfo in a list row by activating and initialising its ServerInfoView; clearView
 * deactivates that view for empty slots.
 */
using UnityEngine;

public class PackElement_severSel : PackElement {

    public ServerInfoView infoview;

    public override void resetView(bool isNumberChange)
    {
        base.resetView(isNumberChange);
        talrono.evderex.ServerInfo info = this.getData<talrono.evderex.ServerInfo>();
        infoview.gameObject.SetActive(true);
        infoview.init(info);
    }

    protected override void clearView(object p)
    {
        this.infoview.gameObject.SetActive(false);
    }
}
