/*
 * Loads a flat XML table into loadDatas: each child element of the document root becomes one
 * entry, keyed by the element name, with its inner text as the value. The XML can come from a
 * TextAsset in an asset bundle, from a file under ResDefine.resDir, or from any stream, and all
 * three paths share the same parse loop. Entries are then read and changed by key through get, set
 * and remove.
 */
using System.IO;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
public class ClientDB
{
    public Dictionary<string, string> loadDatas = new Dictionary<string, string>();
    string dbName;
    public bool isInSteam = false;

    /// <summary>
    /// Only keeps the name; the data comes from one of the open calls.
    /// </summary>
    public ClientDB(string dbName = null)
    {
        this.dbName = dbName;
    }

    /// <summary>
    /// 在以下运行
    /// 编辑器(非steam)-->从streaming里面读取
    /// steam 从content, streaming读取
    /// </summary>
    public void openFromABPath(string dbName)
    {
        AssetBundle ab = AssetBundle.LoadFromFile(ResDefine.getABPath() + "/" + dbName);
        string ts = ab.LoadAsset<TextAsset>(dbName).text;
        openStr(ts);
        // Unload(true) also drops the TextAsset, but its text is already held in ts. Unlike
        // openFromEditorRes, this method does not store dbName.
        ab.Unload(true);
    }

    /// <summary>
    /// 直接从编辑器里面读取数据库
    /// </summary>
    public void openFromEditorRes(string dbName)
    {
        this.dbName = dbName;
        string path = ResDefine.resDir + "/" + dbName + ".xml";
        FileStream reader = new FileStream(path, FileMode.Open);
        open(reader);
    }

    void openStr(string str)
    {
        XmlDocument root = new XmlDocument();
        root.XmlResolver = null;
        root.LoadXml(str);
        XmlElement node = root.DocumentElement;
        // Every child of the root is cast to XmlElement, so a comment or text node between
        // elements makes the loop throw. A name already in loadDatas makes Add throw. For example,
        // <db><a>1</a><b>2</b></db> adds a → 1 and b → 2.
        foreach (XmlElement temp in node.ChildNodes)
        {
            loadDatas.Add(temp.Name, temp.InnerText);
        }
    }

    public void open(Stream stream)
    {
        // An empty stream adds nothing, but it is still closed.
        if (stream.Length > 0)
        {
            XmlDocument root = new XmlDocument();
            root.XmlResolver = null;
            root.Load(stream);
            XmlElement node = root.DocumentElement;
            foreach (XmlElement temp in node.ChildNodes)
            {
                loadDatas.Add(temp.Name, temp.InnerText);
            }
        }
        stream.Close();
    }

    /// <summary>
    /// 直接通过编辑器调用请，不能从steam打包体里面存出啊
    /// </summary>
    public void save()
    {
        throw new System.Exception("no code db save");
    }

    public string get(string id)
    {
        string s;
        loadDatas.TryGetValue(id, out s);
        return s;
    }

    public void set(string id, string s)
    {
        loadDatas.Remove(id);
        loadDatas.Add(id, s);
  }

    public void remove(int id)
    {
        loadDatas.Remove(id.ToString());
    }
}
