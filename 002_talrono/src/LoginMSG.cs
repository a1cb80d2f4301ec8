/*
 * Static helpers that build account, player-creation and init requests and hand them to Net2, plus
 * a step that writes server-reported stage results into TollgateMGR. createPlayer registers
 * resCreatePlayer before it sends, so the reply comes back to this class. On success that reply
 * fills DataManager.playerinfo, notifies the SDKRec component and then requests game init data,
 * which continues the login flow.
 */
using talrono.evderex;
using UnityEngine;
using UnityEngine.UI;

public static class LoginMSG
{
    static recvMSGFunc recvLogin;

    /// <summary>
    /// Unlike the other senders, this returns the WaitNetMSG from sendMSG1, so a caller can wait
    /// for the reply; LOGIN is passed as both command arguments.
    /// </summary>
    public static WaitNetMSG sendLogin(string name, string passs)
    {
        Account account = new Account();
        account.name = name;
        account.password = passs;
        return Net2.sendMSG1<Account>(eCommand.LOGIN, eCommand.LOGIN, account);
    }

    public static void sendRegistAccount(string name, string passs)
    {
        Debug.Log(name);
        Account account = new Account();
        account.name = name;
        account.password = passs;
        Net2.sendMSG<Account>(eCommand.REGISTER, account);
    }

    public static void reqGameInitData()
    {
        Net2.sendMSG<CommonCMD>(eCommand.reqGameInit, new CommonCMD());
    }

    /// <summary>
    /// Maps each server score to the matching UnLockType and saves it. Then, starting at
    /// DataManager.desTollgateIndex, it marks each consecutive index that already has unlock info
    /// as locked, stopping at the first index without any. For example, with desTollgateIndex 5 and
    /// info stored for 5, 6 and 7, those three become locked and the loop stops at 8.
    /// </summary>
    public static void syncTollgateInfo(ResTollgateInfo info)
    {
        foreach (TollgateInfo ti in info.tollgateInfo)
        {
            Debug.Log("同步：" + ti.tollgateindex + "," + ti.score);
            TollgateScoreType scoretype = (TollgateScoreType)ti.score;
            // A score outside the four known values is logged as an error but is still saved, as
            // beautiful, through this default.
            UnLockType targettype = UnLockType.beautiful;
            switch (scoretype)
            {
                case TollgateScoreType.beautiful:
                    targettype = UnLockType.beautiful;
                    break;
                case TollgateScoreType.verygood:
                    targettype = UnLockType.verygood;
                    break;
                case TollgateScoreType.good:
                    targettype = UnLockType.good;
                    break;
                case TollgateScoreType.normal:
                    targettype = UnLockType.normal;
                    break;
                default:
                    Debug.LogError("error unlock type1:" + ti.score);
                    break;
            }
            TollgateMGR.saveUnlock(ti.tollgateindex, targettype, true, false);
        }

        int current_index = DataManager.desTollgateIndex;
        Debug.Log("setLock:" + current_index);
        while (TollgateMGR.hasUnlockInfo(current_index))
        {
            TollgateMGR.saveUnlock(current_index, UnLockType.locked, true, false);
            Debug.Log("setLock" + current_index + "," + TollgateMGR.loadUnlock(current_index));
            current_index++;
        }
    }

    /// <summary>
    /// Shows the wait window and registers the reply handler before sending, so the response is
    /// handled by resCreatePlayer.
    /// </summary>
    public static void createPlayer(string name, string iconres, string nvpu)
    {
        Debug.Log("createPlayer");
        PopWindow.showWaitWindow();
        Net2.registRecvFunc(eCommand.resCreatePlayer, resCreatePlayer);
        Debug.Log(name + "," + iconres);
        ReqCreatePlayer send = new ReqCreatePlayer();
        send.name = name;
        send.iconres = iconres;
        send.selNvPu = nvpu;
        Net2.sendMSG<ReqCreatePlayer>(eCommand.reqCreatePlayer, send);
    }

    private static void resCreatePlayer(IRecvMSGData buff)
    {
        Debug.Log("resCreatePlayer");
        ResCreatePlayer res = Net2.deserMSG<ResCreatePlayer>(buff);
        // A non-empty error text restarts the game through SDKRec and stores nothing.
        if (res.otherErrorInfo != null && res.otherErrorInfo != string.Empty)
        {
            Debug.Log("err:" + res.otherErrorInfo);
            SDKRec.reStartGame();
            return;
        }
        // Creates playerinfo when none exists yet, so the three fields below always have a target.
        if (DataManager.playerinfo == null)
            DataManager.playerinfo = new PlayerInfo();
        DataManager.playerinfo.roleID = res.roleID;
        DataManager.playerinfo.name = res.playerName;
        DataManager.playerinfo.crateTime = res.createTime;

        GameObject.Find("SDKRec").GetComponent<SDKRec>().setPlayerInfo(playerDataType.createPlayer);
        //请求初始化信息
        reqGameInitData();
    }
}
