/// <summary>
/// Daily purchase limits of the diamond shop (PackElement_SC). DataManager.scHasBuyTimes holds the
/// purchases left today per commodity key, filled at login from GameInitInfo.SCbuyTimes.
/// </summary>
public static class FuFeiMSG
{
    /// <summary>
    /// The daily limit: source[2] of the commodity row (-2 there means no limit).
    /// </summary>
    public static int GetmaxBuyTimes(int commodityKey)
    {
        return commodityConfigLoader.GetConfig(commodityKey, true).source[2];
    }

    /// <summary>
    /// Purchases left today; the full limit when none was recorded.
    /// </summary>
    public static int getHasBuyTimes(int commodityKey)
    {
        int times;
        if (DataManager.scHasBuyTimes.TryGetValue(commodityKey, out times))
        {
            return times;
        }
        return GetmaxBuyTimes(commodityKey);
    }

    public static void reduceBuyTimes(int commodityKey)
    {
        DataManager.scHasBuyTimes[commodityKey] = getHasBuyTimes(commodityKey) - 1;
    }
}
