/*
 * Builds a 2-by-11 table of six-slot equipment groups from the infosnan and infosnv lists and
 * fills in each slot's owned count. It then attaches equipConfig records by their equiptype, order
 * and type fields. getEquip takes one-based indexes; out of range, it logs and returns null.
 * ZhuangbeiItemData decides whether a slot can be crafted from its count, the role's level and the
 * player's gongde.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZhuangbeiItemData
{
	public equipConfig config;
	private commodityConfig configCommodity;
	public int number;

	public ZhuangbeiItemData(int n)
	{
		this.number = n;
	}
	public commodityConfig cf
	{
		get{
		if(configCommodity==null)
		{
				// The commodity config is looked up on first access and cached for later reads.
				configCommodity = commodityConfigLoader.GetConfig(config.key);
		}
		return configCommodity;
		}
	}

	public bool canHeCheng(RoleInfo ri)
	{
		// Each check returns false on its own, so canHeCheng is true only when count, level and
		// gongde all meet the config.
		if (this.number < this.config.commodityNum)
		{
			return false;
		}
		if (ri.lv < this.config.lvLimit)
		{
			return false;
		}
		if (DataManager.playerinfo.gongde.value < this.config.expend)
		{
			return false;
		}
		return true;
	}
}
public class ZhuangbeiGroup
{
	public ZhuangbeiItemData[] itmes = new ZhuangbeiItemData[6];
}

public class ZhuangbeiData
{
	public ZhuangbeiGroup[,] zhuangbei;

	public void init(List<talrono.evderex.ZhaungbeiSPGroup> infosnan,List<talrono.evderex.ZhaungbeiSPGroup> infosnv)
	{
		if(infosnan.Count!=11 || infosnv.Count!=11)
		{
			Debug.LogError("zhuangbei data lenerr:" + infosnan.Count + "," + infosnv.Count);
		}

		zhuangbei = new ZhuangbeiGroup[2,11];
		for (int i =0;i<11;i++)
		{
			ZhuangbeiGroup groupnan = new ZhuangbeiGroup();
			ZhuangbeiGroup groupnv = new ZhuangbeiGroup();
			zhuangbei[0,i] = groupnan;
			zhuangbei[1,i] = groupnv;
			talrono.evderex.ZhaungbeiSPGroup ngroupnan = infosnan[i];
			talrono.evderex.ZhaungbeiSPGroup ngroupnv = infosnv[i];
			for (int j = 0;j<6;j++)
			{
				groupnan.itmes[j] = new ZhuangbeiItemData(ngroupnan.numberList[j]);
				groupnv.itmes[j] = new ZhuangbeiItemData(ngroupnv.numberList[j]);
			}
		}

		foreach (equipConfig con in equipConfigLoader.Data.Values)
		{
			// Config fields are one-based: equiptype 1 or 2 picks the side, order 1 to 11 the
			// group, and type 1 to 6 the slot.
			zhuangbei[con.equiptype-1,con.order-1].itmes[con.type-1].config = con;
		}

	}

	public ZhuangbeiItemData getEquip(int NanNv,int order,int type)
	{
		try
		{
			// For example, getEquip(1, 2, 3) reads zhuangbei[0,1].itmes[2].
			return zhuangbei[NanNv-1,order-1].itmes[type-1];
		}
		catch
		{
			Debug.LogError("errorParam:" + NanNv + "," + order + "," + type);
			return null;
		}
	}
}
