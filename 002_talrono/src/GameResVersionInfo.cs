/*
 * Holds a resource version: an ID, a map from bundle name to resfileInfo, and a static dependency
 * map. It reads and writes these as binary resversion.txt in the publish, temp or persistent
 * folder. getUpdateRes compares a newer version with the old one and the files on disk, sending
 * files to fetch into UpdateInfo and adjusting the old list. addInfo records downloaded files and
 * saves them in batches. The static map is replaced on every read, so the last file read decides
 * it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic ;
using System.IO;

public class GameResVersionInfo
{

    /// <summary>
    /// Shared by all instances; deser clears and refills it, and saveTodir writes it out.
    /// </summary>
    public static System.Collections.Generic.Dictionary<string,string []> resdependabname = new Dictionary<string, string[]>();
    /// <summary>
    /// 获取和旧版的对比结果
    /// </summary>
    public static IEnumerator getUpdateRes(GameResVersionInfo  oldd,GameResVersionInfo newd,UpdateInfo uinfo,UnityEngine.Events.UnityAction<float> process)
    {
        
        // Does nothing unless newd's ID is strictly greater than oldd's.
        if(!newd.isBigerOld(oldd)){
            yield break; }
        var t1 = System.DateTime.Now;
        int index = 0;
        float prep=0;
        CRCApp.ICRC crccal = new CRCApp.CRC32();
        foreach (resfileInfo newfileinfo in newd.list.Values)
        {
            string newABPath = ResDefine.getABPath(newfileinfo.abName);
            
            
            // For a bundle the old list knows, the entry is queued and dropped from the old list
            // when the file is missing, its size differs from the new entry, or the old and new
            // recorded CRCs differ. Here only recorded CRCs are compared, not file content.
            if (oldd.list.ContainsKey(newfileinfo.abName))
            {// 文件存在却丢失
                if (!File.Exists(newABPath))
                {
                    uinfo.add(newfileinfo);
                    oldd.list.Remove(newfileinfo.abName);
                }
                else
                { // 文件大小不相同
                    int filesize = (int)new FileInfo(newABPath).Length;
                    if (filesize != newfileinfo.fileSize)
                    {
                        uinfo.add(newfileinfo);
                        oldd.list.Remove(newfileinfo.abName);
                    }
                    else
                    {// 文件存在 大小相同
                        if (newfileinfo.crc != oldd.list[newfileinfo.abName].crc)
                        {// 文件crc不同
                            uinfo.add(newfileinfo);
                            oldd.list.Remove(newfileinfo.abName);
                        }
                        
                    }
                }
            }
            else
            {// 文件不在 不存在
                // For a bundle the old list lacks, an existing file is hashed from disk. If its
                // size and CRC match the new entry, it is added to the old list instead of being
                // queued.
                if (!File.Exists(newABPath))
                {// 不存在 要下载
                    uinfo.add(newfileinfo);
                }
                else { //存在 旧版本无法加载
                    int filesize2;
                    uint crc = UpdateAPK3.filecal.getCRC(newABPath, out filesize2);
                    if (filesize2 != newfileinfo.fileSize)
                    { 
                        Debug.Log("check file error1");
                        uinfo.add(newfileinfo);
                    }
                    else if (crc != newfileinfo.crc) {
                        Debug.Log("check file error2");
                        uinfo.add(newfileinfo);
                    }
                    else {
                        //跳过文件需要添加 否则其他资源无法得到加载完成回调..无限等待中   
                        oldd.list.Add(newfileinfo.abName, newfileinfo);
                    }
                }
            }


            index++;
            // Reports progress only after it grows by more than 0.1, or when it reaches 1. With 50
            // files that is at index 6 (0.12), then index 12 (0.24); each report waits for the end
            // of the frame.
            float p=(float)index / newd.list.Values.Count;
            if (p - prep > 0.1f||p==1) {
                prep=p;
                if (process != null) { process.Invoke(p); yield return new WaitForEndOfFrame(); }
            }
        }
        // Always sends a final 1, including when newd.list is empty and the loop never runs.
        if (process != null) { process.Invoke(1); }
        yield break;
    }

    public int resVersionID;

    public Dictionary<string, resfileInfo> list;


    public GameResVersionInfo()
    {
        // An ID of -1 lets any read version with a non-negative ID count as newer in isBigerOld.
        resVersionID = -1; list = new Dictionary<string, resfileInfo>();
        addCacheNumber = 0;
        preAddTime = System.DateTime.Now;
    }

    public bool isBigerOld(GameResVersionInfo old)
    {
        if (this.resVersionID > old.resVersionID)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 热更新时 添加的文件信息
    /// 需要保存 防止文件变化
    /// </summary>
    int addCacheNumber = 0;
    System.DateTime preAddTime;
    /// <summary>
    /// Duplicate names are ignored. After an add, a save happens if more than 8 seconds have passed
    /// since the previous add and over 5 adds are pending, or more than 15 seconds and any are
    /// pending. For example, six adds 1 second apart followed by one 9 seconds later save at that
    /// last add. Adds that keep arriving under 8 seconds apart never save here.
    /// </summary>
    public void addInfo(resfileInfo info)
    {
        if (!list.ContainsKey(info.abName))
        {
            addCacheNumber++;
            list.Add(info.abName, info); if (System.DateTime.Now.Subtract(preAddTime).TotalSeconds > 8 && addCacheNumber > 5)
            {
                addCacheNumber = 0;
                this.saveToPersistent();
            }
            else if (System.DateTime.Now.Subtract(preAddTime).TotalSeconds > 15 && addCacheNumber > 0)
            {
                addCacheNumber = 0;
                this.saveToPersistent();
            }
            preAddTime = System.DateTime.Now;
        }
        
    }


    public static GameResVersionInfo readFromPersistent()
    {
        return readFromFile(Application.persistentDataPath + "/resversion.txt");
    }
    /// <summary>
    /// 是否存在 发行资源
    /// </summary>
    /// <returns></returns>
    public static bool isExsitPublish() {
        if (File.Exists(ResDefine.getResPublishDir() + "/resversion.txt"))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 是否存在更新文件 热更新中 从其他资源中复制
    /// </summary>
    /// <returns></returns>
    public static bool isExsitTemp() {
        if (File.Exists(ResDefine.getResTempDir() + "/resversion.txt"))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 从发行文件中读取
    /// </summary>
    /// <returns></returns>
    public static GameResVersionInfo readFromPublishDir()
    {
        return readFromFile(ResDefine.getResPublishDir() + "/resversion.txt");
    }

    public static GameResVersionInfo readFromFile(string filePath)
    {
        byte[] buff;
        // Reads the whole file into memory before parsing.
        FileStream fs = File.OpenRead(filePath);
        buff = new byte[fs.Length];
        fs.Read(buff, 0, buff.Length);
        fs.Close();
        return deser(buff);

    }

    /// <summary>
    /// Layout: Int32 version ID, then an Int32 entry count (over 5000 throws), then that many
    /// resfileInfo records. After those come an Int32 dependency count and, for each dependency, a
    /// name string, a UInt16 count and that many strings. A duplicate bundle or dependency name
    /// makes Add throw.
    /// </summary>
    public static GameResVersionInfo deser (byte[] bts){
        GameResVersionInfo self = new GameResVersionInfo();

       
        BinaryReader br =new BinaryReader(new MemoryStream(bts));
        self.resVersionID = br.ReadInt32();
        int maxnumner = br.ReadInt32();
        if (maxnumner > 5000) { throw new System.Exception("res file count > 5000"); }
        self.list = new Dictionary<string, resfileInfo>(maxnumner);
        for (int i = 0;i< maxnumner;i++)
        {
            resfileInfo rfi = new resfileInfo(br);
            
            self.list.Add(rfi.abName, rfi);
        }
        //依赖
        resdependabname.Clear();
        int count = br.ReadInt32();
        for (int i = 0; i < count; i++)
        {
            string name = br.ReadString();
            ushort max = br.ReadUInt16();
            var strarr = new string[max];
            for (int j = 0; j < max; j++) { strarr[j] = br.ReadString(); }
            resdependabname.Add(name, strarr);

            
        }

        
        br.Close();
        
        return self;

    }

    /// <summary>
    /// 保存文件到CS
    /// </summary>
    public void saveToPublishDir()
    {
        string dir = ResDefine.getResPublishDir();
        saveTodir(dir);
    }
    /// <summary>
    /// 保存资源到temp目录 一般拷贝到persistent后清除
    /// </summary>
    public void saveToTempDir() {
        string tdir = ResDefine.getResTempDir();
        saveTodir(tdir);

    }

    /// <summary>
    /// 保存资源到persistent
    /// </summary>
    public void saveToPersistent() {
        saveTodir(ResDefine.getABPath());
    }

    public void saveTodir(string dir )
    {
        
        // File.Create replaces any existing resversion.txt; the layout written matches what deser
        // reads.
        FileStream fs = File.Create(dir + "/resversion.txt",this.list.Count*100+12);
        BinaryWriter bw = new BinaryWriter(fs );
        bw.Write(resVersionID);
        bw.Write(list.Count);
        foreach (resfileInfo f in list.Values)
        {
            f.ser(bw);
        }
        //写入额外文件
        bw.Write(resdependabname.Count);
        foreach (var ps in resdependabname)
        {
            bw.Write(ps.Key);
            bw.Write((ushort)ps.Value.Length);
            for (int i = 0; i < ps.Value.Length; i++) { 
                bw.Write(ps.Value[i]);
            }
        }


        fs.Flush();
        fs.Close();
        bw.Close();

    }
    public override string ToString()
    {
        int first =0;
        foreach (resfileInfo f in list.Values)
        {
            // Counts entries with order 255, the value that UpdateInfo sends to updateList.
            if (f.order == 255)first++;
        }
        return "资源版本:" + resVersionID + "资源数量：" + list.Count + ",优先资源:" + first;
    }
}
