public class SectionInfo
{
    /// <summary>
    /// 索引
    /// </summary>
    public int index;
    /// <summary>
    /// 名称
    /// </summary>
    public string name;
    /// <summary>
    /// 所述的关卡
    /// </summary>
    public int[] tollgates;

    /// <summary>
    /// The stage array is stored as passed, so later changes made by the caller also show up here.
    /// </summary>
    public SectionInfo(int index, string name, int[] toll)
    {
        this.index = index;
        this.name = name;
        this.tollgates = toll;
    }

}
