using UnityEngine;

/// <summary>
/// Implicit 0 to 6. yijie is the default value.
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
