/*
 * One entry in the server list: it shows a server's name and badge, and when pressed it becomes
 * the selected server of its ServerListWindow.
 */
using talrono.evderex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ServerInfoView : MonoBehaviour, IPointerDownHandler
{
    public ServerListWindow listwindow;

    public Image lightimg;
    public Image huobao;
    public Text nametxt;
    public ServerInfo info;

    public void init(ServerInfo info)
    {
        this.info = info;
        // A null info leaves the texts and images unchanged, and OnPointerDown ignores presses on
        // such a view.
        if (info == null)
            return;
        nametxt.text = info.name;
        huobao.enabled = info.isHuobao;
        lightimg.enabled = false;

    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (info != null)
        {
            // Unhighlights the previous selection, highlights this one, records it on the window
            // and closes the list.
            if (listwindow.useServer != null && listwindow.useServer.info != null)
            {
                listwindow.useServer.unSel();
            }
            onSel();
            listwindow.setUseServer(this);

            listwindow.btnClose();
        }
    }

    public void unSel()
    {
        lightimg.enabled = false;
    }

    void onSel()
    {
        lightimg.enabled = true;
    }
}
