/*
 * Fills an info panel for a role. It shows unlocked dates for the role's level over all dates of
 * its charm type, or 0/0 when there are none. It also shows unlocked chats over the maximum, and
 * the jingli costs of chat and date from the game config.
 */
using UnityEngine;
using UnityEngine.UI;

public class XinxiWindow : MonoBehaviour {
public Text chatdes;
public Text chatvalue;
public Text yhdes;
public Text yhvalue;
public Text chatJingli;
public Text dateJingli;

public void show(RoleInfo ri) {
	gameObject.SetActive(true);
	dateConfig[] all = ConfigExtern.getRoleDateAll(ri.config.charmtype);
	if (all != null) {
		yhdes.text = "邀约(" + ConfigExtern.getRoleDataUnlocked(ri.config.charmtype, ri.lv).Count + "/" + all.Length + ")";
	}
	else {
		yhdes.text = "邀约(0/0)";
	}
	chatdes.text = "聊天(" + ri.getUnlockChatNumber() + "/" + ri.getMaxChatNumber() + ")";
	chatvalue.text = DataManager.gameconfig.chatUseJingLi.ToString();
	yhvalue.text = DataManager.gameconfig.dateUseJingLi.ToString();
	chatJingli.text = DataManager.gameconfig.chatUseJingLi.ToString();
	dateJingli.text = DataManager.gameconfig.dateUseJingLi.ToString();
}

public void hide() {
	this.gameObject.SetActive(false);
}
}
