/// <summary>
/// Plain pair of strings; both fields are null by default.
/// </summary>
public struct TwoString
{
    public string str1;
    public string str2;
}
