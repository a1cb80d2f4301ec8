/// <summary>
/// Day states coded implicitly 0 to 3; hasQianDao is the default.
/// </summary>
public enum QDDayState
{
    hasQianDao,
    canotQianDao,
    canQianDao,
    empt
}
