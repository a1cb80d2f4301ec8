/// <summary>
/// Commodity kinds coded 0 to 7, with None as the default zero.
/// </summary>
public enum CommodityType
{
    None = 0,
    SP = 1,
    L0 = 2,
    L40 = 3,
    L60 = 4,
    L80 = 5,
    RW = 6,
    TS = 7
}
