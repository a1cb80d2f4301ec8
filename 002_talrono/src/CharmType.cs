/// <summary>
/// Charm grades declared highest first, from UR at 5 down to none at 1.
/// </summary>
public enum CharmType
{
    UR = 5,
    SR = 4,
    R = 3,
    N = 2,
    none = 1
}
