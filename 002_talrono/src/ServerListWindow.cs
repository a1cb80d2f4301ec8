/*
 * Server list popup. reqData asks the server for the list, resServerList deserializes the reply,
 * and showProc fills the Pack grid, building it on first use. setData1 and setTestData instead
 * build a list in code and post it through sendMSGToLocal as a resServerList message. A press on a
 * ServerInfoView leads to setUseServer, which passes the chosen info to the Login object.
 * getDefaultServer scans the grid for an entry marked default.
 */
using talrono.evderex;
using System.Collections;
using UnityEngine;

public class ServerListWindow : MonoBehaviour
{
    [HideInInspector]
    /// <summary>
    /// 是否获取到数据
    /// </summary>
    public bool hasGetData;
    private ServerInfoView _useServer;
    public ServerInfoView useServer
    {
        get
        {
            // Returns null both when nothing is selected and when the selected view has no info,
            // so callers need only one null check.
            if (_useServer == null || _useServer.info == null)
                return null;
            return _useServer;
        }
    }

    public ServerInfoView preUseServer1;

    public Pack serverlist;

    public Login l;

    public UILongPressButton hideBtn;
    public UILongPressButton hideBtn2;

    public void reqData()
    {
        // Sends the request only while the grid is not built; once it is built, showing the window
        // again sends nothing.
        if (!serverlist.hasInit)
        {
            Net2.registRecvFunc(eCommand.resServerList, resServerList);
            CommonCMD cmd = new CommonCMD();
            // Attaches appChild from UpdateAPK3's version info to the request.
            cmd.attachInfo = UpdateAPK3.codeVersionInfo.appChild;
            Net2.sendMSG<CommonCMD>(eCommand.reqServerList, cmd);
        }
    }


    /// <summary>
    /// Builds entries in code and posts them locally as a resServerList message; they reach
    /// resServerList only if that handler is registered.
    /// </summary>
    void setTestData()
    {
        ResServerList l = new ResServerList();
        ServerInfo info = new ServerInfo();

        info.name = "内部调试";
        info.isHuobao = true;
        info.serverip = "192.168.1.115";
        info.serverPort = 8080;
        info.isDefault = true;
        l.list.Add(info);

        info = new ServerInfo();
        info.name = "内网测试";
        info.isHuobao = false;
        info.serverip = "192.168.1.234";
        info.serverPort = 8080;
        l.list.Add(info);

        info = new ServerInfo();
        info.name = "外网正式";
        info.isHuobao = false;
        info.serverip = "203.0.113.10";
        info.serverPort = 8080;
        Net2.sendMSGToLocal<ResServerList>(eCommand.resServerList, l);
    }

    public void show()
    {
        gameObject.SetActive(true);
        reqData();
    }

    void hide()
    {
        gameObject.SetActive(false);
    }

    public void btnClose()
    {
        hide();
    }

    /// <summary>
    /// Scans the grid row by row and returns the first info marked default, or null if there is
    /// none.
    /// </summary>
    public ServerInfo getDefaultServer()
    {
        PackElement element;
        PackElement[,] l = serverlist.elements;
        int row = l.GetLength(0);
        int col = l.GetLength(1);

        for (int r = 0; r < row; r++)
        {
            for (int c = 0; c < col; c++)
            {
                element = l[r, c];
                ServerInfo info = element.getData<ServerInfo>();
                // Cells whose getData returns null are skipped.
                if (info != null && info.isDefault)
                {
                    return info;
                }
            }
        }
        return null;
    }

    void resServerList(IRecvMSGData d)
    {
        ResServerList l = Net2.deserMSG<ResServerList>(d);

        // The coroutine is hosted by FuncTask, so it does not depend on this window being active.
        FuncTask.self.StartCoroutine(showProc(l));
    }

    IEnumerator showProc(ResServerList l)
    {
        // Builds the grid only on the first fill, passing Count / 2 + 1 and 2 as its first two
        // sizes; for 3 servers that is 2 and 2. Later replies add entries without rebuilding the
        // grid.
        if (!serverlist.hasInit)
            yield return serverlist.initPackView(l.list.Count / 2 + 1, 2, 3, 2);
        foreach (ServerInfo info in l.list)
        {
            serverlist.addData(info, null);
        }
        // Set only after every entry of the reply has been added.
        hasGetData = true;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void setData1()
    {
        // Does nothing once the grid exists. Otherwise it registers resServerList and feeds it the
        // list built in code, so the window fills without a network round trip.
        if (!serverlist.hasInit)
        {
            ResServerList l = new ResServerList();
            ServerInfo info = new ServerInfo();

            info.name = "天庭恋爱记";
            info.isHuobao = false;
            info.serverip = "203.0.113.10";
            info.serverPort = 8081;
            info.isDefault = true;
            l.list.Add(info);

            info = new ServerInfo();
            info.name = "内部调试";
            info.isHuobao = true;
            info.serverip = "192.168.1.115";
            info.serverPort = 8080;
            info.isDefault = true;
            l.list.Add(info);

            info = new ServerInfo();
            info.name = "内网测试";
            info.isHuobao = false;
            info.serverip = "192.168.1.234";
            info.serverPort = 8080;
            l.list.Add(info);

            info = new ServerInfo();
            info.name = "外网正式";
            info.isHuobao = false;
            info.serverip = "203.0.113.10";
            info.serverPort = 8080;
            Net2.registRecvFunc(eCommand.resServerList, resServerList);
            Net2.sendMSGToLocal<ResServerList>(eCommand.resServerList, l);
        }
    }


    public void setUseServer(ServerInfoView v)
    {
        // Stores the view for useServer and passes its info to the Login object through
        // setUseServerView.
        _useServer = v;
        l.setUseServerView(v.info);
    }
}
