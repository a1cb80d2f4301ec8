/// <summary>
/// Attach points, implicitly numbered 0 to 4 from leftHand to foot.
/// </summary>
public enum EffectParent
{
    leftHand,
    rightHand,
    head,
    body,
    foot

}
