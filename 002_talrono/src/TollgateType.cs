/// <summary>
/// Tollgate kinds with implicit codes 0 to 5; branch is the default.
/// </summary>
public enum TollgateType
{
    branch,
    saiche,
    dianping,
    daji,
    daoju,
    pk
}
