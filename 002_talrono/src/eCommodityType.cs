/// <summary>
/// Commodity keys of the commodity table. Negative keys are currencies, see Pack.addCommodity.
/// </summary>
public enum eCommodityType
{
    TILI = -4,
}
