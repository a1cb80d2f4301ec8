/// <summary>
/// Stored unlock grades (TollgateMGR.loadUnlock) that the login check compares with.
/// </summary>
public static class UnlockState
{
    /// <summary>
    /// The grade a stage holds while it is open to play but not yet cleared: none, i.e.
    /// UnLockType.locked. A save in step with the server's tollgateIndex n has stage n and n+1 at
    /// this grade and stage n-1 above it (Login.onGameInitProc).
    /// </summary>
    public const UnLockType hasUnlock = UnLockType.locked;
}
