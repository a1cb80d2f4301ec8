/// <summary>
/// Fight setup modes with implicit codes 0 to 2; juqing is the default.
/// </summary>
public enum EnterFightSetType
{
    juqing,
    challenge,
    onlySet
}
