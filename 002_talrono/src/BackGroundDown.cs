/*
 * Downloads asset bundles in the background one at a time, driven by per-frame Update calls. init
 * takes an UpdateAPK3 and sorts its delayUpdate list, which Update drains from the end. add pushes
 * requested bundles onto a stack that Update serves before that list. The isDownIng flag keeps one
 * download in flight, and only the completion callback clears it. A verified file is recorded in
 * resVersionInfo, and a file that fails the check is deleted.
 */
using UnityEngine;
using System.Collections;
using System.IO ;
using System.Collections.Generic;

public class BackGroundDown
{
    UpdateAPK3 update;


    /// <summary>
    /// Static, so setting it pauses every instance; init resets it to false.
    /// </summary>
    public static bool pause = false; 

    /// <summary>
    /// Set before a download starts and cleared only in the completion callback, so Update never
    /// starts a second download while one runs.
    /// </summary>
    bool isDownIng;
    static System.Comparison<resfileInfo> nw;
    /// <summary>
    /// Last in, first out: the most recently added request is downloaded first.
    /// </summary>
    Stack <resfileInfo> fistDownList = new Stack<resfileInfo>();
    HttpDownFile df = new HttpDownFile(1024);

    public void init(UpdateAPK3 up)
    {
        pause = false;
        update = up;
        if (up != null)
        {
            // Creates the list if it is missing, then sorts it descending by order; orders 3,1,2
            // become 3,2,1, so Update, which takes from the end, fetches order 1 first.
            if (up.delayUpdate == null)
            {
                up.delayUpdate = new List<resfileInfo>();
            }
            //排序 order大的放在最后被list
            up.delayUpdate.Sort((r1,r2) =>{ return r2.order - r1.order; });
            Debug.Log("后台更新:" + up.delayUpdate.Count);
        }
    }

    public void add(string resPath,bool reDown = true)
    {
        if (update == null) { return; }
        // Lowercasing and removing slashes turns a path into the abName key form, e.g. UI/Main
        // becomes uimain.
        resPath = resPath.ToLower( );
        string abName = resPath.Replace("/", string.Empty);
        resfileInfo tarfile=update.delayUpdate.Find((resfileInfo r1) => { return r1.abName == abName; });
       
        // When the name is not queued in delayUpdate and reDown is set, the entry from the full
        // version list is used, so an already present bundle can be fetched again.
        if (tarfile.abName != abName && reDown)
        {
            update.resVersionInfo.list.TryGetValue (abName, out tarfile);
            
        }
        // Only a matching entry is queued; unknown names are ignored.
        if (tarfile.abName == abName)
        {
            fistDownList.Push(tarfile);
            Debug.Log("添加后台下载:" + abName);
        }
    }

    public void Update()
    {
        if (pause) { return; }
        if (update == null) { return; }
        
        // Requests from add take priority over the delayed list.
        if (fistDownList.Count != 0 && !isDownIng)
        {
            isDownIng = true;
            resfileInfo tarfile = fistDownList.Pop();
            this.beginDownFile1(tarfile);
            return;
        }
        if (update.delayUpdate != null && update.delayUpdate.Count != 0 && isDownIng == false)
        {
            isDownIng = true;

            resfileInfo tarfile =update.delayUpdate[update.delayUpdate.Count - 1];
            update.delayUpdate.RemoveAt(update.delayUpdate.Count - 1);
            Debug.Log("bgd:" + tarfile.abName + "," + tarfile.order);
            // A bundle that is missing but has a "temp" counterpart is skipped and the flag
            // cleared, so the next frame moves on to the next entry.
            if (!UpdateAPK3.isPersistentExitAB(tarfile.abName)&&UpdateAPK3.isPersistentExitAB(tarfile.abName +"temp") )
            { //temp文件说明此文件已下载
                isDownIng = false;
                return;
            }
            beginDownFile1(tarfile);

        }
    }

    void beginDownFile1(resfileInfo res )
    {

        df.beginDownFileCalCRC(update.getResDownUrl(res.abName),ResDefine.getABPath(res.abName) , (downsize) => 
            {
                
                isDownIng = false;
                // Success needs both the CRC computed during the download and the byte count to
                // match the entry; the recorded info stores order 0.
                if (df.crc32.Value == res.crc && res.fileSize == downsize)
                {
                    try
                    {
                        update.resVersionInfo.addInfo(new resfileInfo(res.abName, res.crc, downsize, 0));
                    }
                    catch (IOException)
                    {// 后台线程中有异常 会导致无法启动游戏...
                        TalkingDataGA.OnEvent1("bg add error", DataManager.playerinfo.account);
                    }
                }
                else
                {
                    Debug.Log("downError1:" + res.abName);
                    Debug.Log("downError2:" + df.crc32.Value);
                    Debug.Log("downError3:" + res.crc);
                    // A file that fails the check is removed from disk.
                    File.Delete(ResDefine.getABPath() + "/" + res.abName);

                }
                return;

            });
        
    
    }

    public void onDestory()
    {
        if (update != null && update.resVersionInfo != null)
        {
            // Writes out entries that addInfo may have added without saving yet.
            update.resVersionInfo.saveToPersistent();
        }
    }
}
