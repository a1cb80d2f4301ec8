/// <summary>
/// Gender codes; UNKNOW is 0 and is therefore the default value.
/// </summary>
public enum Gender
{
    UNKNOW = 0,
    MALE = 1,
    FEMALE = 2
}
