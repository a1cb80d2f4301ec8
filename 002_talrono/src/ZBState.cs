/// <summary>
/// Explicit 0 to 5. hasZB is the default value. getZhuangBeiState returns only the first four;
/// notOwn and none are compared against but never produced.
/// </summary>
public enum ZBState
{
    hasZB = 0,
    canZB = 1,
    SPlit = 2,
    MoneyLit = 3,
    notOwn = 4,
    none = 5
}
