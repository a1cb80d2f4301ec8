/*
 * Holds fragment limits per charm type: plain ints for R and N, and nested structs for UR and SR.
 */
using System.Xml.Serialization;

/// <summary>
/// 各种卡牌显示获取碎片上限
/// </summary>
public class RoleSuiPianConfig
{
	public MaxUR maxur;
	public MaxSR maxsr;
	public int maxr;
	public int maxn;

	public struct MaxUR
	{
		public int r;
		public int sr;
		public int ur;
	}
	public struct MaxSR
	{
		public int r;
		public int sr;
	}

}
