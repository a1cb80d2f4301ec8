/*
 * Builds request messages for selling an item and for using an item key as a tollgate task, and
 * sends them through Net2.
 */
using UnityEngine;

using talrono.evderex;

public static class MyPackMSG {


    public static void sendSell(int commodityKey,int number){
		ReqSellCommodity msg = new ReqSellCommodity ();
		msg.commodityKey = commodityKey;
		msg.number = number;
		Net2.sendMSG (eCommand.reqSellCommodity,msg);
	}

	public static void useAsTask(int commodityKey){
		CommonCMD msg = new CommonCMD ();
		msg.cmd = commodityKey;
		Net2.sendMSG (eCommand.reqTollgateTask,msg);
	}
}
