using UnityEngine;
using System.Text;
using System;

public static class stringex{


    /// <summary>
    /// Removes spaces and turns each pair of hex digits into a byte, decoding with the platform
    /// default encoding. A pair that fails to parse becomes 0, and an odd trailing digit is
    /// dropped, so "4 1 4" gives one byte from "41".
    /// </summary>
    public static string HexToStr(string mHex)
    {
        mHex = mHex.Replace(" ", string.Empty);

        if (mHex.Length <= 0) return string.Empty;
        byte[] vBytes = new byte[mHex.Length / 2];
        for (int i = 0; i + 1 < mHex.Length; i += 2)
            if (!byte.TryParse(mHex.Substring(i, 2),
                System.Globalization.NumberStyles.HexNumber, null, out vBytes[i / 2]))
                vBytes[i / 2] = 0;//如果无法解析，直接显示"0"
        return Encoding.Default.GetString(vBytes);
    }

    public static string StrToHex(string mStr)
    {
        // Produces uppercase hex with no separators, two digits per byte of the default encoding.
        return BitConverter.ToString(Encoding.Default.GetBytes(mStr)).Replace("-", string.Empty);
    }

	public static string removeEnd(string str, int removeEndLen){
		// Throws if removeEndLen exceeds the string length.
		return str.Substring(0,str.Length - removeEndLen);
	}

	public static string removeEnd(string str, char toChar){
		// Keeps the text before the last toChar; if toChar is absent the index is -1 and Substring
		// throws.
		return str.Substring(0,str.LastIndexOf(toChar,str.Length-1));
	}

	public static string getEnd(string str, char toChar){
		// Absent toChar gives index 0, so the whole string is returned; a trailing toChar gives
		// null.
		int index = str.LastIndexOf (toChar, str.Length - 1) + 1;
		if (index >= str.Length || index < 0) {
			return null;
		}
		return str.Substring(index,str.Length-index);
	}

	public static string getEnd(string str, char[] toChar){
		int index = str.LastIndexOfAny(toChar,str.Length-1)+1;
		if(index >= str.Length || index < 0){
			return null;   
		}
		return str.Substring(index,str.Length-index);
	}
}
