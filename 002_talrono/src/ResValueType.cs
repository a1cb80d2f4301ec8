/// <summary>
/// Resource kinds, implicitly coded 0 to 9, with none as the default.
/// </summary>
public enum ResValueType
{
    none,
    tili,
    gongde,
    zuanshi,
    renqijuan,
    jingli,
    suipian,
    tioazhanjuan,
    linggan,
    saodang
}
