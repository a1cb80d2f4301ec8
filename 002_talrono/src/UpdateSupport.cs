/*
 * Collects the download, version-file and UI helpers used around an update and launch flow.
 * HttpDownFile streams an HTTP response into a "_dtemp" file through a chain of async read and
 * write callbacks, and can update a CRC with each chunk. It then renames the temp file over the
 * target and reports the byte count, or -1 on failure, to a callback. Version and config data is
 * stored as XML (UseAppChild, GameVersionInfo), as a semicolon-separated line
 * (UpdateAppVersionInfo), as binary records (resfileInfo) or as JSON (delayAsset), and ResDefine
 * supplies the paths. ResDefine.init must run before getABPath returns anything but null. The
 * remaining classes are coroutine waiters and small components that fade, fill or swap Image state
 * each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using System.Net;
using System;
using System.Xml.Serialization;
using LitJson;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

/// <summary>
/// Yield instruction that keeps a coroutine suspended until setend is called; persent is guarded by
/// locker so another thread can update progress while the main thread reads it.
/// </summary>
public class WaitDown : CustomYieldInstruction
{
    public object locker = new object();
    public WaitDown(string downname)
    {
        end = false;
        persent = 0;
        this.downname = downname;
    }
    public float persent
    {
        get
        {
            lock(locker)
            {
                return p_;
            }
        }
        set
        {
            lock (locker)
            {
                p_ = value;
            }
        }
    }
    public bool hasEnd()
    {
        return end;
    }
    public void setend()
    {
        end = true;
    }
    /// <summary>
    /// Unity polls this once per frame; the coroutine resumes on the first poll after setend.
    /// </summary>
    public override bool keepWaiting
    {
        get
        {
            return !end;
        }
    }
    bool end;
    public Exception error;
    public string downname;
    float p_;
}

/// <summary>
/// The buffer and savePath are instance fields shared by the whole callback chain, so one instance
/// handles one download at a time.
/// </summary>
public class HttpDownFile
{
    public HttpDownFile(int buffSize)
    {
        buff = new byte[buffSize];
        this.buffSize = buffSize;
    }

    /// <summary>
    /// Connecting and GetResponse are synchronous with a 5000 ms timeout, so failures there throw
    /// to the caller instead of reaching onend; only reading and writing run asynchronously.
    /// </summary>
    public void beginDownFile(string url,string localPath,Action<int> onend)
    {
        HttpWebRequest downreq = (HttpWebRequest)WebRequest.Create(url);
        downreq.Timeout = 5000;
        HttpWebResponse downResponse = (HttpWebResponse)downreq.GetResponse();
        Stream  respStream = downResponse.GetResponseStream();
        savePath = localPath;
        string localTempPath = localPath + "_dtemp";

        if (File.Exists(localTempPath))
        {
            File.Delete(localTempPath);
        }
         FileStream fs = new FileStream(localTempPath, FileMode.Create, FileAccess.Write);
        DownState dstate = new DownState(respStream, fs, onend);
         // Starts the chain: each completed read lands in EndRread, which writes the chunk and
         // then issues the next read.
         respStream.BeginRead(buff, 0, buffSize, new AsyncCallback(EndRread), dstate);

    }

    /// <summary>
    /// A positive count writes exactly those bytes, and the next read into the same buffer is
    /// issued only after that write completes, so the buffer is never refilled while a write is
    /// pending. Zero bytes means end of stream. For example, chunks of 4096, 4096 and 1000 bytes
    /// leave downSize at 9192, which is passed to endAC.
    /// </summary>
    void EndRread(IAsyncResult iar)
    {
        DownState ds = iar.AsyncState as DownState;
        int byteRead;
        try { byteRead = ds.downStream.EndRead(iar); }
        catch (Exception) { abortDown(ds); return; }
        if (byteRead > 0)
        {
            ds.downSize += byteRead;
            try
            {
                // The state argument is null because the lambda captures ds directly.
                ds.fileStream.BeginWrite(buff, 0, byteRead, new AsyncCallback(
                    (IAsyncResult iar1) =>
                    {
                        try
                        {
                            ds.fileStream.EndWrite(iar1);
                            ds.downStream.BeginRead(buff, 0, buffSize, new AsyncCallback(EndRread), ds);
                        }
                        catch (Exception) { abortDown(ds); }
                    }
                    ), null);
            }
            catch (Exception) { abortDown(ds); }

        }
        else
        {

            // The file stream is closed first so the temp file is complete and released before it
            // is renamed.
            ds.downStream.Close();
            ds.fileStream.Close();

            // File.Move throws when the destination exists, so an older target is deleted first.
            if(File.Exists(savePath))
            {
                File.Delete(savePath);
            }
            File.Move(savePath + "_dtemp", savePath);
            ds.endAC(ds.downSize);
        }
    }


    // Closes both streams after a failed read or write and reports -1 to the completion callback.
    // The partial "_dtemp" file is left in place.
    private void abortDown(DownState ds)
    {
        try { ds.downStream.Close(); } catch (Exception) { }
        try { ds.fileStream.Close(); } catch (Exception) { }
        ds.endAC(-1);
    }

    /// <summary>
    /// Same flow as beginDownFile, but crc32 is created on first use and reset on later calls, so
    /// the checksum covers only this download; callers can read crc32 once onEnd reports a size.
    /// </summary>
    public void  beginDownFileCalCRC(string url, string localPath, Action<int> onEnd)
    {
        HttpWebRequest downreq = (HttpWebRequest)WebRequest.Create(url);
        downreq.Timeout = 5000;
        HttpWebResponse downResponse = (HttpWebResponse)downreq.GetResponse();
        Stream respStream = downResponse.GetResponseStream();
        savePath = localPath;
        string localTempPath = localPath + "_dtemp";

        if (File.Exists(localTempPath))
        {
            File.Delete(localTempPath);
        }
        FileStream fs = new FileStream(localTempPath, FileMode.Create, FileAccess.Write);

        if(crc32==null) {
            crc32 = new CRCApp.CRC32();
        }
        else
        {
            crc32.Reset();
        }


        DownState dstate = new DownState(respStream, fs, onEnd);
        respStream.BeginRead(buff, 0, buffSize, new AsyncCallback (EndRreadCRC), dstate);
    }


    void EndRreadCRC(IAsyncResult iar)
    {
        DownState ds = iar.AsyncState as DownState;
        int byteRead;
        try { byteRead = ds.downStream.EndRead(iar); }
        catch (Exception) { abortDown(ds); return; }
        if (byteRead > 0)
        {
            ds.downSize += byteRead;
            // The checksum is updated before the write is issued, in read order, so it matches the
            // bytes that end up in the saved file.
            crc32.Crc(buff, 0, byteRead);
            try
            {
                ds.fileStream.BeginWrite(buff, 0, byteRead, new AsyncCallback(
                    (IAsyncResult iar1) =>
                    {
                        try
                        {
                            ds.fileStream.EndWrite(iar1);
                            ds.downStream.BeginRead(buff, 0, buffSize, new AsyncCallback(EndRreadCRC), ds);
                        }
                        catch (Exception) { abortDown(ds); }
                    }
                    ), null);
            }
            catch (Exception) { abortDown(ds); }

        }
        else
        {

            ds.downStream.Close();
            ds.fileStream.Close();

            if (File.Exists(savePath))
            {
                File.Delete(savePath);
            }
            File.Move(savePath + "_dtemp", savePath);
            ds.endAC(ds.downSize);
        }
    }

    /// <summary>
    /// Passed as AsyncState through every callback of one download; downSize accumulates the bytes
    /// read.
    /// </summary>
    public class DownState
    {
        public DownState(Stream dstream, Stream fs,Action<int> end)
        {
            downStream = dstream;
            fileStream = fs;
            endAC = end;
        }

        public Stream downStream;
        public Stream fileStream;
        public int downSize;
        public Action<int> endAC;
    }

    byte[] buff;
    int buffSize;
    string savePath;
    public CRCApp.ICRC crc32;

}


/// <summary>
/// XmlSerializer writes only public members, so the private useSDK travels through the useSDKType
/// property, cast to and from sdkType.
/// </summary>
public class UseAppChild
{
    public sdkType useSDKType
    {
        get
        {
            return (sdkType)useSDK;
        }
        set
        {
            this.useSDK = (int)value;
        }
    }

    public string appChild;
    int useSDK;
    public int codev;
    public string updateurl;

    /// <summary>
    /// Must run as a coroutine; the fields change only after the WWW request finishes. Only
    /// appChild, useSDK and codev are copied from the deserialized instance, and updateurl keeps
    /// its current value.
    /// </summary>
    public IEnumerator loadAppVersionInfo()
    {
        WWW w = new WWW(UpdateAPK3.getWWWStreamDir() + "/useappchild.xml");
        yield return w;

        StringReader sr = new StringReader(w.text);
        XmlSerializer s = new XmlSerializer(typeof(UseAppChild));
        UseAppChild g = s.Deserialize(sr) as UseAppChild;
        sr.Dispose();
        w.Dispose();
        appChild = g.appChild;
        useSDK = g.useSDK;
        codev = g.codev;
    }


    public void save()
    {
        FileStream fs = File.Create(Application.streamingAssetsPath + "/useappchild.xml");
        XmlSerializer xs = new XmlSerializer(typeof(UseAppChild));
        xs.Serialize(fs, this);
        fs.Flush();
        fs.Close();
    }
}


/// <summary>
/// When yielded from a coroutine, Unity calls MoveNext each frame, and Current is null, so it waits
/// one frame at a time until the frame the left button is released.
/// </summary>
public class waitMouse : IEnumerator
{
    public waitMouse()
    {

    }
    public object Current
    {
        get { return null; }
    }

    public bool MoveNext()
    {
        if (Input.GetMouseButtonUp(0))
        {
            return false;
        }
        return true;
    }

    public void Reset()
    {
      
    }
}


/// <summary>
/// Advances several enumerators side by side, one MoveNext each per step, and finishes when all of
/// them have ended; an empty list ends at once. Only MoveNext is called on the children, so
/// anything they yield, such as a WaitForSeconds, is not waited on.
/// </summary>
public class waitCrotines : IEnumerator
{
    public List<IEnumerator> doCrontines = new List<IEnumerator>();
    public waitCrotines()
    {

    }
    public void add(IEnumerator e)
    {
        doCrontines.Add(e);
    }
    public object Current
    {
        get { return null; }
    }

    public bool MoveNext()
    {
        if(doCrontines.Count > 0)
        {
            for (int i = 0; i < doCrontines.Count; i++)
            {
                IEnumerator itor = doCrontines[i];
                if(!itor.MoveNext())
                {
                    // Decrementing i after RemoveAt keeps the loop on the element that shifted
                    // into slot i; with [A,B,C] where A ends, B moves to index 0 and is still
                    // advanced in this pass.
                    doCrontines.RemoveAt(i);
                    i--;
                }
            }

            if (doCrontines.Count == 0)
                return false;

            return true;
        }
        return false;
    
    }

    public void Reset()
    {
       
    }
}


/// <summary>
/// Stored as one line, "appname;appID;appSize", for example "game;12;3400". Fields are split on
/// ';', so appname must not contain one.
/// </summary>
public struct UpdateAppVersionInfo
{
    public string appname;
    public int appID;
    public int appSize;
    /// <summary>
    /// Only the first line is read. An empty file makes ReadLine return null, and Split then
    /// throws. A blank first line logs the error but still reaches deserAppVersion, where ss[1] is
    /// out of range.
    /// </summary>
    public void loadAppVersion(string filePath)
    {
        FileStream fs = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);

        StreamReader sr = new StreamReader(fs);

        string str = sr.ReadLine();
        sr.Close();
        fs.Close();
        if (str == string.Empty)
        {
            Debug.LogError("no pre appid info");

        }
        deserAppVersion(str);
    }

    public void deserAppVersion(string str)
    {
        string[] ss = str.Split(';');
        appname = ss[0];
        appID = Convert.ToInt32(ss[1]);
        appSize = Convert.ToInt32(ss[2]);
    }
    public string serAppVersion()
    {
        return appname + ';' + appID.ToString() + ';' + appSize.ToString();
    }


    /// <summary>
    /// FileMode.Create truncates any existing file; closing the StreamWriter also closes fs.
    /// </summary>
    public void saveToWebServer(string filePath)
    {
        FileStream fs = File.Open(filePath, FileMode.Create, FileAccess.Write, FileShare.Write);
        StreamWriter sw = new StreamWriter(fs);
        sw.WriteLine(serAppVersion());
        sw.Flush();
        fs.Flush();

        sw.Close();
    }
}


/// <summary>
/// The coroutine that yields this stays suspended until other code sets isWaitState to false; p1,
/// p2 and res carry the inputs and the result between them.
/// </summary>
public class waitStateCopy : UnityEngine.CustomYieldInstruction
{
    public string p1;
    public string p2;
    public StringRef res;
    public bool isWaitState = true;


    public waitStateCopy()
    {
    }

    public override bool keepWaiting
    {
        get
        {
            return isWaitState;
        }
    }
}

/// <summary>
/// Each access locks on the current _str object, so setting str to null makes the next get or set
/// throw, because lock rejects null.
/// </summary>
public class StringRef
{
    public string str
    {
        get
        {
            lock (_str)
            {
                return _str;

            }

        }
        set
        {
            lock (_str)
            {
                _str = value;

            }

        }
    }
    public string _str = string.Empty;
}


/// <summary>
/// Reads the whole file into a buffer that only grows and is reused between calls. The CRC covers
/// just fileSize bytes: after a 5000-byte file, a 3000-byte file reuses the 5000-byte buffer and
/// only its first 3000 bytes are checksummed.
/// </summary>
public class ABFileCrcCal
{
    byte[] buff = new byte[0];
    public string dir = UnityEngine.Application.persistentDataPath;
    CRCApp.ICRC crccal = new CRCApp.CRC32();
    public uint getABCRC(string abName,out int fileSize)
    {
        // The path comes from ResDefine.getABPath, so ResDefine.init must have run first.
        FileStream fs = File.OpenRead(ResDefine.getABPath() + "/" + abName);
        fileSize = (int)fs.Length;
        if (fs.Length > buff.Length)
        {
            buff = new byte[fs.Length];
        }
        fs.Read(buff, 0, (int)fs.Length);
        fs.Close();

        crccal.Reset();
        crccal.Crc(buff, 0, fileSize);
        return crccal.Value;
    }
}


public static class ResDefine
{
    static string persistent;
    static bool hasInit = false;
    /// <summary>
    /// Idempotent; only the first call captures persistentDataPath.
    /// </summary>
    public static void init()
    {
        if (hasInit)
            return;
        hasInit = true;
        persistent = Application.persistentDataPath;
    }

    public static string getResPublishDir()
    {
        string res = "D:/WebServer/web/res/test";
        return res;
    }

    /// <summary>
    /// Two levels above Application.dataPath: for a dataPath of A/B/Assets this gives A.
    /// </summary>
    public static string GetWorkSpaceDir()
    {
        DirectoryInfo dir = new DirectoryInfo(Application.dataPath);
        return dir.Parent.Parent.FullName;
    }
    public static string GetU8OrgAPKPath()
    {
        return GetWorkSpaceDir() + "/U8SDK_20180309101043/U8SDKTool-Win-P34/games/ttlaj/u8.apk";
    }

    /// <summary>
    /// One level above Application.dataPath, which in the editor is the project folder that
    /// contains Assets.
    /// </summary>
    public static string getEditorDir()
    {
        DirectoryInfo dir = new DirectoryInfo(Application.dataPath);
        return dir.Parent.FullName;
    }
    public static string getAppPublishDir()
    {
        string res = "D:/WebServer/web/app";
        return res;
    }
    public static string getResTempDir()
    {
        // A "temp" folder placed in the parent of the resource publish folder.
        string res = new DirectoryInfo(getResPublishDir()).Parent + "/temp";
        return res;
    }
    public static string resDir = Application.dataPath + "/Resources11";

    public static string resAssetDir = "Assets/Resources11/";

    public static string getABPath()
    {
        return persistent;
    }
    public static string getABPath(string abName)
    {
        return persistent + "/" + abName;
    }
    
    public static string luazipname = "luazip";
    public const string resVersionFileName = "resversion.txt";
    public const string appVersionFileName = "appversion.txt";

    /// <summary>
    /// Maps each channel key to its display label; a duplicate key would make this static
    /// initializer throw.
    /// </summary>
    public static Dictionary<string, string> u8qudao = new Dictionary<string, string>
    {
        {"huawei","华为"},
        {"uc","uc" },
        {"qihu","360" },
        {"xiaomi","小米" },
        {"tencent","腾讯" },
        {"oppo","oppo" },
        {"vivo","vivo" },
       {"jinli","金立" },
       {"kupai","酷派" },
       {"baidu","百度" },
       {"meizu","魅族" },
       {"lenovo","联想" },
    };

    /// <summary>
    /// Lookup set of directory names; repeated entries would be ignored.
    /// </summary>
    public static HashSet<string> bigResDir = new HashSet<string>
    {
        "configchat",
        "config",
        "emo",
        "icon",
        "yd",
    };


}

/// <summary>
/// Binary record; ser and the BinaryReader constructor must keep the same order: a length-prefixed
/// string, a uint32, an int32 and a byte, which is 9 bytes after the string.
/// </summary>
public struct resfileInfo
{
    public resfileInfo(string p, uint crc, int filesize, byte o)
    {
        abName = p;
        fileSize = filesize;
        order = o;
        this.crc = crc;
    }
    public resfileInfo(BinaryReader br)
    {
        abName = br.ReadString();
        crc = br.ReadUInt32();
        fileSize = br.ReadInt32();
        order = br.ReadByte();
    }
    public void ser(BinaryWriter bw)
    {
        bw.Write(abName);
        bw.Write(crc);
        bw.Write(fileSize);
        bw.Write(order);
    }
    public string abName;
    public uint crc;
    public int fileSize;
    public byte order;

    /// <summary>
    /// 255 is the largest value the byte field order can hold.
    /// </summary>
    public const int firstOrder = 255;
}

/// <summary>
/// Persisted as JSON with the public list l as its only member; if the mapper yields null, an empty
/// list is substituted.
/// </summary>
public class delayAsset
{
    public List<String> l = new List<String>();

    static string getpath()
    {
        return Application.persistentDataPath + "/delayAssets.txt";
    }

    public static delayAsset loadFromPersistent()
    {
        // OpenOrCreate means a missing file is created empty rather than throwing; loadFromEditor
        // uses OpenRead, which throws when the file is missing.
        FileStream fs = File.Open(Application.persistentDataPath + "/delayAssets.txt", FileMode.OpenOrCreate);
        StreamReader sr = new StreamReader(fs);
        string str = sr.ReadToEnd();
        sr.Close();
        fs.Close();
        delayAsset da = JsonMapper.ToObject<delayAsset>(new JsonReader(str));
        if (da == null)
        {
            da = new delayAsset();
            da.l = new List<string>();
        }
        return da;
    }

    public static delayAsset loadFromEditor()
    {
        FileStream fs = File.OpenRead(Application.dataPath + "/delayAssets.txt");
        StreamReader sr = new StreamReader(fs);
        string str = sr.ReadToEnd();
        sr.Close();
        fs.Close();
        delayAsset da = JsonMapper.ToObject<delayAsset>(new JsonReader(str));

        if (da == null)
        {
            da = new delayAsset();
            da.l = new List<string>();
        }

        return da;
    }

    public void saveToPersistent()
    {
        saveToDir(Application.persistentDataPath + "/delayAssets.txt");
    }
    public void saveToEditor()
    {
        string targetDir = Application.dataPath + "/delayAssets.txt";
        saveToDir(targetDir);

    }

    void saveToDir(string filePath)
    {
        // File.Create truncates, so the saved JSON fully replaces the previous contents.
        FileStream fs = File.Create(filePath);
        string d = LitJson.JsonMapper.ToJson(this);
        StreamWriter sw = new StreamWriter(fs);
        sw.Write(d);
        sw.Flush();
        sw.Close();
        fs.Close();
    }
}


/// <summary>
/// One XML file per child name, "&lt;childname&gt;.xml". loadAppVersionInfo returns a LoadProc to
/// yield on before reading result. save names the file after appChild, so that value is the name to
/// load it back by.
/// </summary>
public class GameVersionInfo
{
    public GameVersionInfo()
    {

    }

    public string appChild;
    public int appID;
    public string protoType;
    public string protoVersion;
    public string updateUrl;
    public string resChild;
    public string loginIP;
    public int loginPort;

    public static LoadProc loadAppVersionInfo(string childname)
    {
        LoadProc proc = new LoadProc(childname);

        return proc;

    }

    public static GameVersionInfo loadFromEDitor(string childname)
    {

        string filepath = UnityEngine.Application.streamingAssetsPath +"/" + childname + ".xml";
        string str = UnityFile.readStrFromFile(filepath);
        StringReader sr = new StringReader(str);
        XmlSerializer s = new XmlSerializer(typeof(GameVersionInfo));
        GameVersionInfo g = s.Deserialize(sr) as GameVersionInfo;
        sr.Dispose();
        return g;

    }

    public static void save(GameVersionInfo info)
    {
        FileStream fs = File.Create(UnityEngine.Application.streamingAssetsPath + "/" + info.appChild + ".xml");
        XmlSerializer xs = new XmlSerializer(typeof(GameVersionInfo));
        xs.Serialize(fs, info);
        fs.Flush();

        fs.Close();
    }

    public class LoadProc : CustomYieldInstruction
    {
        public LoadProc(string childName)
        {
            w = new WWW(UpdateAPK3.getWWWStreamDir() + "/" + childName + ".xml");
        }
        /// <summary>
        /// On the first poll after the request is done, this deserializes the text, disposes the
        /// request and ends the wait; result stays null until then.
        /// </summary>
        public override bool keepWaiting
        {
            get
            {
                if (w.isDone)
                {
                    StringReader sr = new StringReader(w.text);
                    XmlSerializer s = new XmlSerializer(typeof(GameVersionInfo));
                    g = s.Deserialize(sr) as GameVersionInfo;
                    sr.Dispose();
                    w.Dispose();
                    return false;
                }
                return true;
            }
        }

        public GameVersionInfo result
        {
            get
            {
                return g;
            }
        }

        private WWW w;
        GameVersionInfo g;
    }
}




/// <summary>
/// Forwards Unity's mouse messages as events, which Unity sends only to objects with a collider.
/// OnMouseUpAsButton fires only when the release happens over the same collider that was pressed.
/// </summary>
public class BtnGameObject : MonoBehaviour, IBtnGameObject
{
    public event Action<GameObject> onMouseDown;
    public event Action<GameObject> onMouseUp;
    public event Action<GameObject> onMouseUpAsBtn;
    void Start()
    {

    }

    void Update()
    {

    }

    void OnMouseUp()
    {
        if (onMouseUp != null)
            onMouseUp(this.gameObject);
    }
    void OnMouseUpAsButton()
    {
        if (onMouseUpAsBtn != null)
            onMouseUpAsBtn(this.gameObject);
    }
    void OnMouseDown()
    {
        if (onMouseDown != null)
            onMouseDown(this.gameObject);
    }

}


/// <summary>
/// Each pointer down swaps between state1 and state2, and any sprite other than state1 switches to
/// state1. onDown runs after the swap, so listeners see the new state through isState1.
/// </summary>
public class StateBtn : MonoBehaviour, IPointerDownHandler
{
    public Image img;
    public Sprite state1;
    public Sprite state2;

    public UnityEngine.Events.UnityEvent onDown;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (img.sprite == state1)
        {
            img.sprite = state2;
        }
        else
        {
            img.sprite = state1;
        }
        if (onDown != null)
            onDown.Invoke();
    }

    public bool isState1()
    {
        if (img.sprite == state1)
            return true;
        return false;
    }

}

/// <summary>
/// Fades every Image in imgs from alpha 1 to 0 at speed per second, then disables itself and calls
/// end. Update runs only while enabled, and Hide or HideResearchChild turn it back on; with speed
/// 10 the fade takes about 0.1 seconds.
/// </summary>
public class HideAllChildSlowly : MonoBehaviour {

    public float speed = 10;

    public Image[] imgs;
    float a;
    public Action end;
	void Start () {
		
	}

    [ContextMenu("preset")]
    public void preset()
    {
        List<Image> imgl = new List<Image>();
        // Collects every Image found by the recursive child walk and replaces imgs with the
        // result.
        transform.ProcessChildRecursive((Transform t) =>
        {
            Image img = t.GetComponent<Image>();
            if (img != null)
            {
                imgl.Add(img);
            }
        });

        imgs = imgl.ToArray();
    }


    public void Hide(Action endac)
    {
        enabled = true;
        a = 1.0f;

        end = endac;

    }
    public void HideResearchChild(Action endac)
    {
        enabled = true;
        a = 1.0f;

        end = endac;
        preset();

    }
    /// <summary>
    /// Restores full alpha on all images without enabling the fade or changing a.
    /// </summary>
    public void Show()
    {
        foreach (Image item in imgs)
        {
            item.color = new Color(item.color.r, item.color.g, item.color.b, 1.0f);

        }
    }

    void Update()
    {
        a -= Time.deltaTime * speed;
        if (a < 0)
        {
            a = 0;
        }
        // With no image list the fade is considered finished at once, and end still runs.
        if (imgs == null)
        {
            enabled = false;
            if (end != null)
                end();
            return;

        }

        foreach (Image item in imgs)
        {
            item.color = new Color(item.color.r, item.color.g, item.color.b, a);

        }
        // a is clamped to exactly 0 above, so this equality test is reached in the final frame.
        if (a == 0)
        {
            enabled = false;
            if (end != null)
                end();
        }
    }
}

/// <summary>
/// Moves alpha back and forth between minA and maxA at speed per second, starting downward because
/// isAdding begins false. The limit is checked before each step, so alpha can pass a limit by one
/// frame's change; with speed 3, going from 1 to 0 takes about a third of a second.
/// </summary>
[RequireComponent(typeof(Image))]
public class IMGAnimColorHuXi : MonoBehaviour
{

    Image img;
    void Start()
    {
        img = GetComponent<Image>();
    }
    public float speed = 3;
    public float maxA = 1;
    public float minA = 0;
    bool isAdding;
    void Update()
    {
        if (isAdding)
        {
            if (img.color.a >= maxA)
            {
                isAdding = false;
            }
            else
            {
                Color c = img.color;
                c.a += speed * Time.deltaTime;
                img.color = c;
            }
        }
        else
        {
            if (img.color.a <= minA)
            {
                isAdding = true;

            }
            else
            {
                Color c = img.color;
                c.a -= speed * Time.deltaTime;
                img.color = c;
            }
        }
    }
}


public class IMGAnimFunc
{
    /// <summary>
    /// Steps by frame, not by time, and sets the color to white, replacing any tint; stepPerFrame
    /// must be positive for the loop to end. With step 0.25, alpha goes 0.25, 0.5, 0.75, then stops
    /// because 0.75 is not below 0.75, and snaps to 1 after three frames.
    /// </summary>
    public static IEnumerator setImgAlhpaGrow(Graphic img,float stepPerFrame)
    {
        float a = 0f;
        img.color = new Color(1, 1, 1, a);

        float max = 1.0f - stepPerFrame;
        while(img.color.a < max)
        {
            yield return new WaitForEndOfFrame();
            a += stepPerFrame;
            img.color = new Color(1, 1, 1, a);

        }
        img.color = new Color(1, 1, 1, 1);

    }

    /// <summary>
    /// Mirror of the grow case: it stops once alpha is at or below one step and then snaps to 0.
    /// </summary>
    public static IEnumerator setIMGAlphaFall(Graphic img, float stepPerFrame)
    {
        float a = 1f;
        img.color = new Color(1, 1, 1, a);
      
        while (img.color.a > stepPerFrame)
        {
            yield return new WaitForEndOfFrame();
            a -= stepPerFrame;
            img.color = new Color(1, 1, 1, a);

        }
        img.color = new Color(1, 1, 1, 0);
    }

    public static IEnumerator setIMGColor(Image img,Color c,float stepPerFrame)
    {
        // The stop threshold is 0.5% of the starting distance. Each frame closes 15% of the
        // remaining gap, so about 33 frames pass, since 0.85 to the 33rd power is under 0.005.
        // When the colors already match, the loop is skipped.
        float minlen = Vector4.Distance(new Vector4(c.r, c.g, c.b, c.a), new Vector4(img.color.r, img.color.g, img.color.b, img.color.a)) * 0.005f;
        while (Vector4.Distance(new Vector4(c.r, c.g, c.b, c.a), new Vector4(img.color.r, img.color.g, img.color.b, img.color.a)) > minlen)
        {

            yield return new WaitForEndOfFrame();

            img.color = Vector4.Lerp(new Vector4(img.color.r, img.color.g, img.color.b, img.color.a), new Vector4(c.r, c.g, c.b, c.a), 0.15f);

        }

        img.color = c;

    }


}


/// <summary>
/// Each enable fills the Image from 0 to 1 at speed per second, and speed must be positive for the
/// fill to finish; with speed 2 it takes about half a second. OnDisable resets the fill so the next
/// enable starts empty.
/// </summary>
public class IMGSlowlyShow : MonoBehaviour
{
    public float speed;
    private void OnDisable()
    {
        Image img = GetComponent<Image>();
        img.fillAmount = 0;
    }

    private void OnEnable()
    {
        // The coroutine runs on FuncTask.self rather than on this component.
        FuncTask.self.StartCoroutine(slowshowProc());
    }

    System.Collections.IEnumerator slowshowProc()
    {
        Image img = GetComponent<Image>();
        float p = 0;
        while (p < 1)
        {
            p += speed * Time.deltaTime;
            img.fillAmount = p;
            yield return null;
        }
        img.fillAmount = 1;

    }
}

public class IMGListShow : MonoBehaviour
{
    public Image img;
    public Sprite[] sps;
    /// <summary>
    /// index must be within sps, or the array access throws.
    /// </summary>
    public void setSPS(int index)
    {
        img.sprite = sps[index];
    }
}
