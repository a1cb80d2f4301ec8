/// <summary>
/// Holds an ion tag, describe text and tollgate index for one row.
/// </summary>
public class GetEquipData
{
    public string ion;
    public string describe;
    public int tollgateIndex;
    public GetEquipData(string i,string d,int tindex)
    {
        ion = i;
        describe = d;
        tollgateIndex = tindex;
    }
}
