/// <summary>
/// An int index plus an int array, which stays null unless assigned.
/// </summary>
public struct UnlockInfo
{
    public int unlockSectionIndex;
    public int[] unlockTollgates;
}
