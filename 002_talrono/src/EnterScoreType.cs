/// <summary>
/// Score screen entry source: tollgate as 0, pk as 1.
/// </summary>
public enum EnterScoreType
{
    tollgate,
    pk
}
