/// <summary>
/// Plain data holder with a name and nine public int fields, no logic.
/// </summary>
public class PlayerData
{
    public string name;
    public int vipkey;
    public int zuanshi;
    public int gongde;
    public int tiaozhanjuan;
    public int renqijuan;
    public int tili;
    public int jingli;
    public int volum1;
    public int volum2;
}
