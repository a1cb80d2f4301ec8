/// <summary>
/// Cell states coded 0 to 3 in declared order; pifu is the default.
/// </summary>
public enum PifuCellState
{
    pifu, unlock, locked, empt
}
