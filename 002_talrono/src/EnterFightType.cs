/// <summary>
/// Two fight entry kinds: juqing as 0, challengeOtherPlayer as 1.
/// </summary>
public enum EnterFightType
{
    juqing,
    challengeOtherPlayer


}
