/*
 * Loads a binary file of serialized records into a dictionary. The file is read asynchronously
 * into a buffer the caller supplies, and records are then deserialized one after another and keyed
 * by calling each record's getKey method through reflection. serBuff pairs a reader and a writer
 * over one array.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;


public class BanarySerFileLoader<KEY, DATA> where DATA : new()
{
    public Dictionary<KEY, DATA> datas = new Dictionary<KEY, DATA>();
    public bool hasloaded = false;
    BanarySerFileLoader()
    {

    }


    /// <summary>
    /// The buffer must be at least as long as the file. hasloaded is set and onLoaded runs on the
    /// read-completion thread, not on the thread that called the constructor.
    /// </summary>
    public BanarySerFileLoader(string file, Byte[] buff, deser<DATA> deserdata, Action<BanarySerFileLoader<KEY, DATA>> onLoaded)
    {
        FileStream fs = File.OpenRead(file);
        int len = (int)fs.Length;
        fs.BeginRead(buff, 0, len,
            ar =>
            {
                fs.EndRead(ar);
                fs.Dispose();
                anylize(buff, len, deserdata);
                fs.Close();
                hasloaded = true;
                if (onLoaded != null)
                {
                    onLoaded(this);
                }
            }, null);
    }

    /// <summary>
    /// Reads at least one record before comparing the stream position with the file length; a
    /// duplicate key makes Dictionary.Add throw.
    /// </summary>
    void anylize(Byte[] buff, int len, deser<DATA> deserdata)
    {
        BinaryReader br = new BinaryReader(new MemoryStream(buff), Encoding.Unicode);
        DATA data;
        KEY key;
        while (true)
        {
            data = deserdata(br);
            key = (KEY)data.GetType().GetMethod("getKey").Invoke(data, null);
            datas.Add(key, data);
            if (br.BaseStream.Position >= len)
            {
                break;
            }
        }
    }

    public DATA get(KEY key)
    {
        return datas[key];
    }

    public Dictionary<KEY, DATA>.ValueCollection.Enumerator GetEnumerator()
    {
        return datas.Values.GetEnumerator();
    }
}

public struct serBuff
{
    byte[] _bts;

    public byte[] bts
    {
        get { return _bts; }
    }

    BinaryReader _br;
    public BinaryReader br
    {
        get { return _br; }
    }

    BinaryWriter _bw;

    public BinaryWriter bw
    {
        get { return _bw; }
    }

    public serBuff(int size)
    {
        _bts = new byte[size];
        _br = new BinaryReader(new MemoryStream(_bts), Encoding.Unicode);
        // The reader and the writer each use their own MemoryStream over the same array, so their
        // positions move independently.
        _bw = new BinaryWriter(new MemoryStream(_bts), Encoding.Unicode);
    }
}

public class BanarySerialize
{
    public static Int32 derserInt32(BinaryReader br)
    {
        return br.ReadInt32();
    }

    public static String derserString(BinaryReader br)
    {
        return br.ReadString();
    }
}
