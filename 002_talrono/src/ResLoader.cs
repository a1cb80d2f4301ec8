/*
 * Loads assets from asset bundles by resource path and caches one LoadRes per bundle name in
 * resList. LoadOrPeek maps a path to a bundle name and falls back to a per-directory substitute
 * from tempList when the bundle file is missing. It then registers a LoadRes, starts async loads
 * for the bundle and any unregistered dependencies, and returns a LoadTask. Loading advances only
 * when a task's keepWaiting is polled; afterwards peekResult or peekObj read the objects, and
 * destory unloads a bundle.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public static class ResLoader
{
    /// <summary>
    /// A resource path whose bundle name and object name are computed on first use and then cached.
    /// The bundle name depends on what bigab holds at that moment.
    /// </summary>
    public class ResPathInfo
    {
        string abName;
        string objName;

        public string resPath;
        public ResPathInfo(string resPath)
        {
            this.resPath = resPath;
        }
        public string getABName
        {
            get
            {
                if (abName == null)
                {
                    abName = ResLoader.getABName(resPath);
                }
                return abName;
            }
        }
        public string getObjName
        {
            get
            {
                if (objName == null)
                {
                    objName = ResLoader.getObjName(resPath);
                }
                return objName;
            }
        }
    }
    /// <summary>
    /// 异步加载的结果，
    /// keepWaiting变为false后，使用 peekResult 能获取数据
    /// </summary>
    public class LoadTask<T> : CustomYieldInstruction where T : Object
    {
        /// <summary>
        /// Requests for the dependency bundles this task started. It is empty when every dependency
        /// was already registered or there are none.
        /// </summary>
        DependABCreateInfo[] ABDependCreateReq;
        AssetBundleCreateRequest ABCreateReq;
        public ResPathInfo pinfo;
        LoadRes loadres;
        /// <summary>
        /// editorload finishes at once, abload drives the file loads this task started, and reload
        /// waits on a LoadRes that another request registered.
        /// </summary>
        loadType loadtype;
        float startTime;
        /// <summary>
        /// Seconds after creation at which keepWaiting returns false whether or not loading has
        /// ended. peekResult may then give null or log an error.
        /// </summary>
        public float outTime = 15;
        private LoadTask()
        {
        }

        /// <summary>
        /// editor下引擎内部资源Resource目录
        /// </summary>
        public LoadTask(T re, LoadRes res, ResPathInfo p)
        {
            loadres = res;
            pinfo = p;
            startTime = Time.time;
            loadtype = loadType.editorload;
            // Marks the LoadRes as finished with the given object, so keepWaiting ends on its
            // first poll.
            loadres.initEditorRes(re, p.getObjName);
        }

        public LoadTask(LoadRes re, ResPathInfo p)
        {
            loadres = re;
            pinfo = p;
            startTime = Time.time;
            loadtype = loadType.reload;
        }

        public LoadTask(DependABCreateInfo[] dependAB, AssetBundleCreateRequest re, LoadRes res, ResPathInfo p)
        {
            this.ABDependCreateReq = dependAB;
            this.ABCreateReq = re;
            this.loadres = res;
            pinfo = p;
            startTime = Time.time;
            loadtype = loadType.abload;
            // The same polling step is stored on the shared LoadRes, so a reload task can keep
            // driving it if this task stops being polled. The && stops at the dependencies: the
            // main bundle's request is not checked until every dependency request is done.
            res.load = () => loadABDependAB() && loadAB();
        }


        public T peekResult
        {
            get
            {
                // Meant for use after keepWaiting returns false; before that, getLoadedObj logs an
                // error.
                return loadres.getLoadedObj<T>(pinfo.getObjName);
            }
        }

        public T instantiateResult()
        {
            return Object.Instantiate<T>(loadres.getLoadedObj<T>(pinfo.getObjName));
        }

        public AsyncOperation loadSceneAsync(UnityEngine.SceneManagement.LoadSceneMode mode = UnityEngine.SceneManagement.LoadSceneMode.Single)
        {
            // For a streamed-scene bundle, the scene is loaded by the object name, which is the
            // last path segment.
            AsyncOperation asy = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(pinfo.getObjName, mode);
            return asy;
        }

        public override bool keepWaiting
        {
            get
            {
                if (isTimeOut())
                {
                    return false;
                }
                if (loadtype == loadType.reload)
                {
                    // A bundle registered as a dependency holds no loaded objects yet. A direct
                    // request for it loads its assets of type T here, from the bundle already in
                    // memory, unless it is a streamed-scene bundle.
                    if (!loadres.isLoading && loadres.loadtype == loadResType.depend && loadres.ab != null)
                    {
                        if (loadres.ab.isStreamedSceneAssetBundle)
                        {
                            return false;
                        }
                        if (loadres.initAndLoad<T>(loadres.ab))
                        {
                            return false;
                        }
                        return true;
                    }
                    // A load whose first task stopped waiting (its coroutine ended) is carried on here.
                    return loadres.isLoading && (loadres.load == null || !loadres.load());
                }
                else if (loadtype == loadType.abload)
                {
                    if (loadABDependAB() && loadAB())
                    {
                        return false;
                    }
                }
                else if (loadtype == loadType.editorload)
                {
                    return false;
                }
                return true;
            }
        }

        bool isTimeOut()
        {
            // Time is measured from this task's creation, so a reload task gets its own outTime
            // even when the shared load began earlier.
            if (Time.time > startTime + outTime)
            {
                if (app.isInTestContext())
                {
                    Debug.LogError("load res timeout2:" + pinfo.getABName + " " + loadtype);
                }
                return true;
            }
            return false;
        }

        bool loadABDependAB()
        {
            bool result = true;
            // Returns true only when every dependency request is done, and an empty array gives
            // true. Finished requests are handed to their LoadRes again on each poll.
            for (int i = 0; i < ABDependCreateReq.Length; i++)
            {
                DependABCreateInfo depAB = ABDependCreateReq[i];
                if (depAB.ABCreate.isDone)
                {
                    depAB.res.initDepend(depAB.ABCreate.assetBundle);
                    // A failed dependency is reported as an error if its file exists in
                    // persistentDataPath, and as lost otherwise. The main bundle load goes on
                    // either way.
                    if (depAB.ABCreate.assetBundle == null)
                    {
                        if (ResExsit(depAB.abName))
                        {
                            string e = "ab:" + pinfo.getABName + " depend file error:" + ABDependCreateReq[i].abName;
                            ResLoader.onLostRes(depAB.abName, e);
                            PopWindow.showOKWindow(e, null);
                        }
                        else
                        {
                            string e = "ab:" + pinfo.getABName + " depend file lost:" + ABDependCreateReq[i].abName;
                            ResLoader.onLostRes(depAB.abName, e);
                            PopWindow.showOKWindow(e, null);
                        }
                    }
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }

        bool loadAB()
        {
            AssetBundleCreateRequest abc = ABCreateReq;
            if (abc.isDone)
            {
                //depend和resource(bigAB)两个目录，如果没有ab包，会把整个目录都进来,(过滤了.manifest文件啦)
                if (abc.assetBundle == null)
                {
                    // A failed main bundle ends the task with true and isLoading false, so waiting
                    // tasks stop and later reads return null.
                    loadres.isLoading = false;
                    string e = "ab load null:" + pinfo.getABName;
                    TalkingDataGA.OnEvent1(e, pinfo.getABName);
                    ResLoader.onLostRes(pinfo.getABName, e);
                    if (app.isInTestContext())
                    {
                        PopWindow.showOKWindow(e, null);
                    }
                    return true;
                }
                if (abc.assetBundle.isStreamedSceneAssetBundle)
                {
                    // Scene bundles have no assets to load, so the bundle is kept on the LoadRes
                    // for loadSceneAsync.
                    loadres.ab = abc.assetBundle;
                    loadres.isLoading = false;
                    return true;
                }
                return loadres.initAndLoad<T>(abc.assetBundle);
            }
            return false;
        }
    }

    public class LoadRes
    {
        public Dictionary<string, Object> loadObjs;
        public Object singleobj;
        public AssetBundle ab;
        AssetBundleRequest r;
        /// <summary>
        /// True from creation until the bundle or its assets are ready, or the load fails. destory
        /// refuses to unload while it is true.
        /// </summary>
        public bool isLoading = true;
        public loadResType loadtype;
        /// <summary>
        /// Only the abload task constructor sets this, so dependency LoadRes objects created in
        /// getDepends never get one.
        /// </summary>
        public System.Func<bool> load;//推进加载，完成时返回true
        public LoadRes()
        {
        }

        public void initEditorRes(Object loadedobj, string objName)
        {
            isLoading = false;
            singleobj = loadedobj;
            loadtype = loadResType.editor;
        }

        public void initDepend(AssetBundle ab)
        {
            isLoading = false;
            this.ab = ab;
            loadtype = loadResType.depend;
        }

        public bool initAndLoad<T>(AssetBundle ab) where T : Object
        {
            this.ab = ab;
            // The request is started once and then only polled. Its T comes from the first call,
            // so later calls with another T reuse that same request.
            if (r == null)
            {
				r = ab.LoadAllAssetsAsync<T>(); 
            }
            if (r.isDone)
            {
                Object[] os = r.allAssets;
                // A single asset is kept in singleobj and later returned for any name. Otherwise,
                // assets are keyed by their own names, with case kept.
                if (os.Length == 1)
                {
                    singleobj = os[0];
                }
                else
                {
                    loadObjs = new Dictionary<string, Object>();
                    for (int i = 0; i < os.Length; i++)
                    {
                        // Of two assets with the same name (a texture and its sprite) the later one is kept.
                        loadObjs[os[i].name] = os[i];
                    }
                    loadtype = loadResType.ab;
                }
                isLoading = false;
                return true;
            }
            return false;
        }

        public T getLoadedObj<T>(string name) where T : Object
        {
            if (isLoading)
            {
                Debug.LogError("peek error:" + name);
            }
            // A single-asset bundle answers every name with its one object, and a cast to the
            // wrong T throws InvalidCastException.
            if (singleobj != null)
            {
                return (T)singleobj;
            }
            if (loadObjs == null)
            {
                PopWindow.showString("lost ab:" + name, 2f);
                return null;
            }
            // A missing name logs a message, sends an analytics event and shows a short popup
            // before returning null.
            Object o;
            if (loadObjs.TryGetValue(name, out o))
            {
                return (T)o;
            }
            Debug.Log("获取资源失败:" + name);
            TalkingDataGA.OnEvent1("get res error:", name);
            PopWindow.showString("lost:" + name, 2f);
            return null;
        }

        public bool destory()
        {
            if (loadtype == loadResType.depend)
            {
                Debug.Log("卸载依赖资源，可能导致其他引用丢失。。。。。。。");
            }
            // While loading, or when no bundle was obtained, this returns false and the caller
            // keeps the entry in resList. Unload(true) also destroys the objects loaded from the
            // bundle.
            if (isLoading)
            {
                return false;
            }
            if (ab == null)
            {
                return false;
            }
            if (loadObjs != null)
            {
                loadObjs.Clear();
                loadObjs = null;
            }
            singleobj = null;
            ab.Unload(true);
            return true;
        }
    }

    /// <summary>
    /// Keyed by bundle name, it holds requested bundles and dependencies alike, each registered as
    /// soon as its load starts.
    /// </summary>
    static Dictionary<string, LoadRes> resList;

    //临时资源目录，用在找不到资源的时候
    public static Dictionary<string, string> tempList;
    public static System.Action<string, string> onLostRes;//丢失的资源路径，找到的资源路径
    /// <summary>
    /// Names for which a whole directory is packed into one bundle; see getABName.
    /// </summary>
    public static HashSet<string> bigab;
    static ResLoader()
    {
        resList = new Dictionary<string, LoadRes>();
        tempList = new Dictionary<string, string>();
        bigab = new HashSet<string>();
        Debug.Log("使用打包资源");
    }

    public static void init(tempResSet[] tempRes, HashSet<string> bigABSet)
    {
        // Replaces the fallback table, and two entries with the same dir make Add throw.
        // ResPathInfo objects that already cached a bundle name keep the old bigab mapping.
        tempList.Clear();
        foreach (tempResSet temp in tempRes)
        {
            setTempRes(temp.dir, temp.res);
        }
        bigab = bigABSet;
        
    }

    public static IEnumerator loadVolume(string[] paths, int outtime = 40)
    {
        // Starts a load for each path, then polls the tasks directly instead of yielding them.
        // Null tasks from a missing fallback are skipped.
        List<LoadTask<Object>> loadlist = new List<LoadTask<Object>>();
        for (int i = 0; i < paths.Length; i++)
        {
            LoadTask<Object> temp = LoadOrPeek<Object>(paths[i]);
            if (temp != null)
            {
                loadlist.Add(temp);//避免多次加载同个音频
            }
        }
        // The first wait grows with the path count: 20 paths wait 0.01 + 20 × 0.005 = 0.11 s.
        yield return new WaitForSeconds(0.01f + paths.Length * 0.005f);
        float startt = Time.time;
        while (loadlist.Count > 0)
        {
            for (int i = 0; i < loadlist.Count; i++)
            {
                if (!loadlist[i].keepWaiting)
                {
                    loadlist.RemoveAt(i);
                    i--;
                }
                // outtime bounds the whole batch in seconds, on top of each task's own outTime.
                // When it expires, the remaining paths are logged and the coroutine ends.
                if (Time.time - startt > outtime)
                {
                    foreach (LoadTask<Object> temp in loadlist)
                    {
                        Debug.LogError("加载超时volume:" + loadlist.Count + "," + temp.pinfo.getABName);
                    }
                    yield break;
                }
            }
            // The pause between rounds is 0.01 s for each task still pending.
            yield return new WaitForSeconds(loadlist.Count * 0.01f);
        }
    }

    public static void setTempRes(string resRootdir, string resPath)
    {
        tempList.Add(resRootdir, resPath);
    }

    public static LoadTask<T> LoadOrPeek<T>(string resPath) where T : Object
    {
        ResPathInfo pinfo = new ResPathInfo(resPath);
        string url;
        // The fallback applies only when the bundle file is absent from persistentDataPath and the
        // path's first directory has a tempList entry. For example, a missing "hero/a" with
        // tempList["hero"] = "hero/default" recurses with "hero/default". If that is missing too,
        // resPath equals url and null is returned, which ends the recursion.
        if (!ResExsit(pinfo.getABName) && tempList.TryGetValue(getResRootDirName(resPath), out url))
        {
            if (resPath == url)
            {
                if (onLostRes != null)
                {
                    onLostRes(resPath, string.Empty);
                }
                Debug.LogError("丢失临时资源：" + pinfo.getABName);
                return null;
            }
            Debug.Log("使用了临时资源:" + resPath + "," + url);
            if (onLostRes != null)
            {
                onLostRes(resPath, url);
            }
            return LoadOrPeek<T>(url);
        }
        LoadRes res;
        // The LoadRes is registered before loading starts, so concurrent requests share it and get
        // a task that polls the same requests instead of a second file load.
        if (!resList.TryGetValue(pinfo.getABName, out res))
        {
            res = new LoadRes();
            resList.Add(pinfo.getABName, res);
            return loadAB<T>(res, pinfo);
        }
        else
        {
            return new LoadTask<T>(res, pinfo);
        }

    }

    static LoadTask<T> loadAB<T>(LoadRes res, ResPathInfo pinfo) where T : Object
    {
        List<DependABCreateInfo> dependinfos;
        // The return value is ignored. Dependencies already in resList, even ones still loading,
        // are not part of this task.
        if (getDepends(pinfo.getABName, out dependinfos))
        {
        }
        LoadTask<T> task = new LoadTask<T>(dependinfos.ToArray(),
            AssetBundle.LoadFromFileAsync(ResDefine.getABPath(pinfo.getABName)), res, pinfo);
        return task;
    }

    public static bool hasLoadObj(string resPath)
    {
        // Returns true as soon as a load has started, even while it is still running.
        resPath = resPath.ToLower();
        return resList.ContainsKey(getABName(resPath));
    }

    public static T peekObj<T>(string resPath) where T : Object
    {
        // Reads a bundle that is already loaded, without waiting. Unregistered paths try the
        // tempList fallback, checked here with File.Exists on the ResDefine bundle path; otherwise
        // the method logs and returns null.
        string resName = getABName(resPath);
        LoadRes res;
        resList.TryGetValue(resName, out res);
        if (res == null)
        {
            string url;
            if (!File.Exists(ResDefine.getABPath(resName)) && tempList.TryGetValue(getResRootDirName(resPath), out url))
            {
                Debug.Log("使用了临时资源:" + resPath + "," + url);
                if (onLostRes != null)
                {
                    onLostRes(resPath, url);
                }
                resList.TryGetValue(getABName(url), out res);
                if (res != null)
                {
                    // The object name comes from the original path, not from the fallback url,
                    // though a single-asset fallback bundle returns its object anyway.
                    return res.getLoadedObj<T>(getObjName(resPath));
                }
            }
            Debug.LogError("peekObj null:" + resPath);
            return (T)(object)null;
        }
        return res.getLoadedObj<T>(getObjName(resPath));
    }

    public static void destory(string resPath)
    {
        string resName = getABName(resPath);
        LoadRes res;
        if (resList.TryGetValue(resName, out res))
        {
            // The entry is dropped only if unloading happened, so a bundle still loading stays
            // registered.
            if (res.destory())
            {
                resList.Remove(resName);
            }
        }
    }

    public static int loadResCount
    {
        get
        {
            // Dependency entries are counted as well.
            return resList.Count;
        }
    }

    public static bool ResExsitUsePath(string resPath)
    {
        string name = getABName(resPath);
        return File.Exists(Application.persistentDataPath + "/" + name);
    }

    static bool ResExsit(string abName)
    {
        return File.Exists(Application.persistentDataPath + "/" + abName);
    }

    static string getEditorPath(string resPath)
    {
        string path1 = ResDefine.resDir + "/" + resPath;
        string[] paths = Directory.GetFiles(Path.GetDirectoryName(path1), Path.GetFileName(path1) + ".*");
        if (paths.Length != 2)
        {
            Debug.LogError("这个名字的文件数量不对:" + paths.Length + " " + path1);
        }
        string path = UnityFile.getAssetPathFromFilePath(paths[0]);
        return path;
    }

    static string getResRootDirName(string resPath)
    {
        // Returns the first segment of the path: "hero/a.png" gives "hero", and a path with no
        // separator is returned whole.
        string[] ts = resPath.Split('/', '\\');
        return ts[0];
    }

    static void processLostRes(string ab)
    {
    }
    static bool getDepends(string abName, out List<DependABCreateInfo> dependinfos)
    {
        dependinfos = new List<DependABCreateInfo>();
        string[] depends;
        // Dependency names come from GameResVersionInfo.resdependabname, and a bundle with no
        // entry yields an empty list and false. Each unregistered dependency gets a LoadRes added
        // to resList and an async file load started at once.
        if (GameResVersionInfo.resdependabname.TryGetValue(abName, out depends))
        {
            for (int i = 0; i < depends.Length; i++)
            {
                string dependName = depends[i];
                if (!resList.ContainsKey(dependName))
                {
                    DependABCreateInfo info;
                    info = new DependABCreateInfo();
                    info.abName = dependName;
                    info.res = new LoadRes();
                    info.ABCreate = AssetBundle.LoadFromFileAsync(ResDefine.getABPath(dependName));
                    dependinfos.Add(info);
                    resList.Add(dependName, info.res);
                }
            }
            return true;
        }
        else
        {
            return false;
        }
    }

    static string getPathAddExtern(string urespath)
    {
        string s1 = ResDefine.getEditorDir();
        string p = ResDefine.resAssetDir + urespath;
        int k = p.LastIndexOf('/');
        string s2 = p.Remove(k, p.Length - k);
        string s3 = p.Substring(k + 1, p.Length - k - 1);
        string[] paths;
        try
        {
            paths = Directory.GetFiles(s1 + "/" + s2, s3 + ".*");
        }
        catch (DirectoryNotFoundException)
        {
            Debug.LogError("not find dir:" + urespath);
            return string.Empty;
        }
        for (int i = 0; i < paths.Length; i++)
        {
            string ext = Path.GetExtension(paths[i]);
            if (ext != ".meta")
            {
                return paths[i].Replace(s1 + "/", string.Empty);
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Pairs a dependency's file request with the LoadRes that receives the bundle when the request
    /// finishes.
    /// </summary>
    public struct DependABCreateInfo
    {
        public AssetBundleCreateRequest ABCreate;
        public string abName;
        public LoadRes res;
    }

    static string getABName(string resPath)
    {
        // The path is lowercased with slashes removed, so "UI/Hero/Icon" becomes "uiheroicon".
        // When the name MyPath.getDirName gives for index 0 is in bigab, that name is used
        // instead, so all such paths share one bundle.
        resPath = resPath.ToLower();
        string resName = resPath.Replace("/", string.Empty);
        string dirName = MyPath.getDirName(resPath, 0);//resources
        if (bigab.Contains(dirName))
        {
            resName = dirName;
        }
        return resName;
    }

    static string getObjName(string resPath)
    {
        // Returns the text after the last '/', with case kept: "UI/Hero/Icon" gives "Icon". With
        // no '/', k is -1 and the whole path is returned.
        int k = resPath.LastIndexOf('/');
        string objName = resPath.Substring(k + 1, resPath.Length - k - 1);
        return objName;
    }
}
