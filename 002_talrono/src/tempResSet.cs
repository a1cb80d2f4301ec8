/// <summary>
/// Pairs a resource root directory with the fallback path that ResLoader.init registers for it.
/// </summary>
public class tempResSet
{
    public string dir;
    public string res;
    public tempResSet(string d, string r)
    {
        dir = d;
        res = r;
    }
}
