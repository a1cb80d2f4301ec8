/// <summary>
/// Fixed Chinese prompts, each saying a resource such as stamina or diamonds is short and asking
/// whether to buy.
/// </summary>
public static class ConstStr
{
    public const string jingliSelectStr = "精力不足，是否购买";
    public const string tiliSelectStr = "体力不足，是否购买";
    public const string gongdeSelectStr = "功德点不足，是否购买";
    public const string tiaozhanjuanSelectStr = "挑战卷不足，是否购买";
    public const string zuanshiSelectStr = "钻石不足，是否购买";
    public const string saodangjuanSelectStr = "扫荡卷不足，是否购买";
}
