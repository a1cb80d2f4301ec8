using UnityEngine;
using talrono.evderex;

public class NetErrorCatch : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Net2.registRecvFunc (eCommand.resGameError, onRecGameError);
	}
	
	/// <summary>
	/// cmd 100 shows the attached text and 101 only closes the wait window.
	/// </summary>
	void onRecGameError(IRecvMSGData data){
		CommonCMD cmd = Net2.deserMSG<CommonCMD>(data);
		if (cmd.cmd == 100) {
			PopWindow.hideWaitWindow();
			PopWindow.showOKWindow(cmd.attachInfo,null);
		}
		else if(cmd.cmd == 101){
			PopWindow.hideWaitWindow();
		}
		if (cmd.attachInfo == "服务器不存在" || cmd.attachInfo == "服务器未开服！") {
			PopWindow.hideWaitWindow();
		}
		if (cmd.cmd != 100 && cmd.cmd != 101) {
			// This runs for every cmd value other than 100 and 101, after the checks above, so
			// those get an OK window.
			if (app.isInTestContext()) {
				PopWindow.showOKWindow ("服务端数据错误:" + cmd.attachInfo, null);
			} else {
				PopWindow.showOKWindow ("肥肠抱歉,网络开了小差,重启一下就好咯", () => {
					SDKRec.reStartGame();
				});
			}
		}

		TalkingDataGA.OnEvent2 ("服务端数据错误", DataManager.playerinfo.account, cmd.attachInfo);
	}

}
