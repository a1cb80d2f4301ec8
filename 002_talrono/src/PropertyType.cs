/// <summary>
/// Property kinds with explicit codes 0 to 2; speed is the default.
/// </summary>
public enum PropertyType
{
    speed = 0,
    baoji = 1,
    zhandouli = 2
}
