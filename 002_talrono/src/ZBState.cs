/// <summary>
/// Explicit 0 to 3. hasZB is the default value.
/// </summary>
public enum ZBState
{
    hasZB = 0,
    canZB = 1,
    SPlit = 2,
    MoneyLit = 3
}
