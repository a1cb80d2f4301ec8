/*
 * Parses text to an int and sends it as reqDuiHuanMa, then shows the reply from resDuiHUanMa in a
 * popup: a success text when attachInfo is OK, otherwise attachInfo after an error prefix.
 */
using talrono.evderex;
using UnityEngine;

public static class netmsg {
    public static void sendduihuan(string str) {
        int number;
        try {
            // Non-integer or out-of-range text shows a popup, and nothing is sent.
            number = int.Parse(str);
        } catch {
            PopWindow.showOKWindow("格式错误");
            return;
        }
        CommonCMD c = new CommonCMD();
        c.cmd = number;
        Net2.sendMSG(eCommand.reqDuiHuanMa, c);
        // The reply handler is registered after the send, on every call.
        Net2.registRecvFunc(eCommand.resDuiHUanMa, resDuiHuanMa);
    }
    public static void resDuiHuanMa(IRecvMSGData d) {
        CommonCMD c = Net2.deserMSG<CommonCMD>(d);
        if (c.attachInfo == "OK") {
            PopWindow.showOKWindow("兑换成功请在邮箱查看");

        } else {
            PopWindow.showOKWindow("错误:" + c.attachInfo);
        }

    }

}
