/// <summary>
/// Guide (yindao) step numbers, compared with DataManager.yindaoStep.
/// </summary>
public static class YDNewGameStep
{
    /// <summary>
    /// Step 11: after the third stage the guide sends the player to the shop (YDFuncs.selTaobao,
    /// text t115, between t114 and TaobaoCity's step-11 t116-t119), also when the backpack opens.
    /// </summary>
    public const int YDBackBackpack = 11;
}
