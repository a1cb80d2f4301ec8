using UnityEngine;

/// <summary>
/// Implicit 0 to 6. yijie is the default value. This value picks the branch that every SDKRec
/// method takes.
/// </summary>
public enum sdkType {
    yijie,
    huawei ,
    uc,
    self,
    u8,
    u8jh,
    caohua
}
