/// <summary>
/// Name/value pairs kept in one string, "name:value;" after "name:value;". The SDK login and error
/// replies arrive in this form, and the guide steps are saved in it (CubeData.ser/deser).
/// </summary>
public static class strEX
{
    const char pairEnd = ';';

    /// <summary>
    /// Appends "name:value;". A null value is written as empty.
    /// </summary>
    public static string addNameValue(string str, string name, string value)
    {
        return str + name + ":" + value + pairEnd;
    }

    /// <summary>
    /// nameWithColon is the name with its ':' ("ts:"). Returns the text after it up to the next ';'
    /// or the end, or null when no pair starts with that name. A pair starts at the beginning of
    /// the string or after a ';', so "id:" does not match inside "playerId:".
    /// </summary>
    public static string getNameValue(string str, string nameWithColon)
    {
        if (str == null) return null;
        int index = 0;
        while ((index = str.IndexOf(nameWithColon, index, System.StringComparison.Ordinal)) >= 0)
        {
            if (index == 0 || str[index - 1] == pairEnd)
            {
                int start = index + nameWithColon.Length;
                int end = str.IndexOf(pairEnd, start);
                if (end < 0) end = str.Length;
                return str.Substring(start, end - start);
            }
            index++;
        }
        return null;
    }
}
