/// <summary>
/// Event buttons the server may list in GameInitInfo.unLightBtnList (kept unlit until unlocked).
/// Keys 1 to 7 are the main page buttons (MainPageView.lockBtns), so these follow them.
/// </summary>
public enum eHuoDongBtn
{
    Eft_IntensiveStrike = 8,
    BlossomingGreen = 9,
    BaiYeWater = 10,
    SignIn = 11,
}
