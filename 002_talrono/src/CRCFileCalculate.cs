/*
 * Computes a CRC32 over a whole file. It reuses a buffer that only grows to the largest file seen,
 * and a shared static CRC instance that is reset before each file.
 */
using UnityEngine;
using System.IO;

public class CRCFileCalculate
{
    
    public uint getCRC(string abPath,out int fileSize)
    {
        var fs = File.OpenRead(abPath);
        fileSize = (int)fs.Length;
        if (fs.Length > buff.Length) { 
            buff = new byte[fs.Length];
        }
        fs.Read (buff ,0, (int)fs.Length);
        fs.Close();
        crccal.Reset();
        crccal.Crc(buff, 0, fileSize );
        return crccal.Value;
    }

    private static CRCApp.ICRC crccal = new CRCApp.CRC32();

    byte[] buff = new byte[0];


}
