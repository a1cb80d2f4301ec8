/// <summary>
/// Award kinds with explicit codes 0 to 3; gongde is the default.
/// </summary>
public enum AwardType
{
    gongde = 0,
    zuanshi = 1,
    renqijuan = 2,
    commodity = 3
}
