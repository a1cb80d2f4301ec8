/// <summary>
/// Three stage values in sequence: enter 0, click 1, result 2.
/// </summary>
public enum GameStage
{
    enter = 0,
    click = 1,
    result = 2
}
