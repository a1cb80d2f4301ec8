/*
 * A shop row for one recharge option. resetView fills the name, price, description, bonus amount
 * and up to four daily VIP reward numbers from its CZData, then loads the icon. A click registers
 * resBuy for the buy reply, then opens the privilege panel for keys below 5 or pays at once. pay
 * sends a test command in the Windows editor or test builds, and calls the SDK otherwise. resBuy
 * shows the gained item, updates diamonds, clears the first-purchase flag and redraws.
 */
using UnityEngine;
using UnityEngine.UI;

public class PackElement_CZ : PackElement
{
	public Text namet;
	public Text describet;
	public Text chaozhit;
	public Text[] numbert;
	public Image[] numberIMG;
	public Image icon;

	public override void resetView (bool isNumberChange){
		CZData d = getData<CZData>();
		//名称
		namet.text = d.config.name + "<size=24>(售价:"+d.config.money+"元)</size>";
		//描述
		if(d.isFirstCZ){
			chaozhit.text = "超值额度:"+d.config.valueLimit1;
			describet.text = d.config.describe + ",首次购买翻倍";
		}else{
			describet.text = d.config.describe;
			if(d.config.valueLimit2 == "0"){
				chaozhit.enabled = false;
			}else{
				chaozhit.enabled = true;
				chaozhit.text = "超值额度:"+d.config.valueLimit2;
			}
		}
		// Keys above 4 move the description to 68 units below the name's y position.
		if(d.config.key > 4){
			//最多两行修改感谢字体位置
			describet.rectTransform.anchoredPosition = new Vector2 (describet.rectTransform.anchoredPosition.x,namet.rectTransform.anchoredPosition.y-5-63);
		}
		//vip数字
		vipConfig vipData = vipConfigLoader.GetConfig (d.config.key,false);
		if (vipData != null) {
			// dailyReward holds pairs, and only the odd entries are shown: a count of 4 shows
			// entries 1 and 3 in the first two slots and hides the other two. Counts other than 2,
			// 4, 6 or 8 leave the slots as they were.
			if (vipData.dailyReward.Count == 2) {
				numberIMG [0].gameObject.SetActive (true);
				numberIMG [1].gameObject.SetActive (false);
				numberIMG [2].gameObject.SetActive (false);
				numberIMG [3].gameObject.SetActive (false);
				numbert [0].text = vipData.dailyReward [1] + "";
			}else if (vipData.dailyReward.Count == 4) {
				numberIMG [0].gameObject.SetActive (true);
				numbert [0].text = vipData.dailyReward [1] + "";
				numberIMG [1].gameObject.SetActive (true);
				numbert [1].text = vipData.dailyReward [3] + "";
				numberIMG [2].gameObject.SetActive (false);
				numberIMG [3].gameObject.SetActive (false);
			}else if (vipData.dailyReward.Count == 6) {
				numberIMG [0].gameObject.SetActive (true);
				numbert [0].text = vipData.dailyReward [1] + "";
				numberIMG [1].gameObject.SetActive (true);
				numbert [1].text = vipData.dailyReward [3] + "";
				numberIMG [2].gameObject.SetActive (true);
				numbert [2].text = vipData.dailyReward [5] + "";
				numberIMG [3].gameObject.SetActive (false);
			}else if (vipData.dailyReward.Count == 8) {
				numberIMG [0].gameObject.SetActive (true);
				numbert [0].text = vipData.dailyReward [1] + "";
				numberIMG [1].gameObject.SetActive (true);
				numbert [1].text = vipData.dailyReward [3] + "";
				numberIMG [2].gameObject.SetActive (true);
				numbert [2].text = vipData.dailyReward [5] + "";
				numberIMG [3].gameObject.SetActive (true);
				numbert [3].text = vipData.dailyReward [7] + "";
			}
		} else {
			numberIMG[0].gameObject.SetActive(false);
			numberIMG[1].gameObject.SetActive(false);
			numberIMG[2].gameObject.SetActive(false);
			numberIMG[3].gameObject.SetActive(false);
		}
		ResExtern.setIMG (icon,"icon/"+d.config.iconres);
	}

	public void onClickBtn()
	{
		CZData d = getData<CZData>();
		Net2.registRecvFunc(talrono.evderex.eCommand.resBuyZuanshi,resBuy);

		if (d.config.key < 5) {
			Main.self.zuanshisc.tequan.show(d.config,vipConfigLoader.GetConfig(d.config.key,true),this);
			return;
		}
		pay();
	}

	/// <summary>
	/// Pays for this row; the privilege panel calls it for keys below 5.
	/// </summary>
	public void pay()
	{
		CZData d = getData<CZData>();
		// In the test path the key is sent as a test command instead of going through the SDK, and
		// the wait window stays up until a reply handler hides it.
		if (Application.platform == RuntimePlatform.WindowsEditor || UpdateAPK3.codeVersionInfo.appChild == "test") {
			talrono.evderex.CommonCMD req = new talrono.evderex.CommonCMD ();
			req.cmd = d.config.key;
			Net2.sendMSG<talrono.evderex.CommonCMD> (talrono.evderex.eCommand.reqTestCMD, req);
			PopWindow.showWaitWindow();
			return ;
		} else {
			PopWindow.showWaitWindow();
			GameObject.Find("SDKRec").GetComponent<SDKRec>().pay(d.config.money,d.config.key.ToString(),d.config.name,string.Empty,((info)=>{
				// Any result other than "ok" hides the wait window at once; on "ok" it stays up
				// until the buy reply reaches resBuy.
				if(info != "ok")
					PopWindow.hideWaitWindow();
			}));
			return ;
		}

	
	}

	void resBuy(IRecvMSGData d){
		PopWindow.hideWaitWindow();
		talrono.evderex.CommonCMD cmd = Net2.deserMSG<talrono.evderex.CommonCMD>(d);
		// A nonzero err_code returns early and leaves the view and the first-purchase flag
		// unchanged.
		if (cmd.err_code != 0) {
			return;
		}
		CZData data = this.getData<CZData>();
		int k = castToPackKey (data.config.key);
		int num = castToPackNumber (data);
		Main.self.popui.huoqutishi.show(new MyPackData[]{new MyPackData(num,k)});
		DataManager.playerinfo.zuanshi.update(cmd.cmd);//充值
		Main.self.zuanshisc.onZhuanshiChange(DataManager.playerinfo.zuanshi.value);
		// The flag is cleared only after castToPackNumber has run, because that method doubles the
		// amount on a first purchase.
		data.isFirstCZ = false;
		resetView (false);
	}

	/// <summary>
	/// Maps recharge keys 2 to 4 to their own negative pack keys; every other key maps to -2.
	/// </summary>
	public static int castToPackKey(int rechargekey){
		switch (rechargekey) {
			case 2:
				return -10;//供给金币
			case 3:
				return -11;//功勋探险金币
			case 4:
				return -12;//究级专精经验
			default:
				return -2;//钻石
		}

	}

	public static int castToPackNumber(CZData d){
		int num;
		switch (d.config.key) {
			case 2:
			case 3:
			case 4:
				//金币经验
				num = 1;
				break;
			default:
				num = d.config.getZuanshi;
				break;
		}

		// Example: key 7 with getZuanshi 60 gives 120 on a first purchase and 60 after that; keys
		// 2 to 4 give 1, or 2 the first time.
		if (d.isFirstCZ) {
			num = 2 * num;
		}

		return num;
	}


}
