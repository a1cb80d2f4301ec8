/// <summary>
/// Team roles coded 0 to 2; jingong is the zero default.
/// </summary>
public enum TeamType
{
    jingong = 0,
    fangshou = 1,
    maoxian = 2
}
