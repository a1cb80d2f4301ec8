/*
 * Pairs a recharge config with a slot in DataManager's shared first-purchase flags; a negative
 * index always reads as a first purchase and ignores writes.
 */
using UnityEngine;
public class CZData
{
	public rechargeConfig config;
	public int index;
	public bool isFirstCZ
	{
		get{
			if(index < 0)
				return true;

			return DataManager.isFirstCZ[index];
		}
		set{
			if(index < 0)
				return;

			DataManager.isFirstCZ[index] = value;
		}
	}
}
