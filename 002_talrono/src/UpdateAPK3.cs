/*
 * Runs the startup update flow of a Unity game. Start prepares resource definitions and a CRC
 * calculator, then runs checkUpdateProc, which loads app and version info, runs the injected SDK
 * init coroutine and hands off to installProc. installProc unpacks bundled resources and Lua on
 * first launch, compares the installed app ID with the server's appversion.txt to download and
 * install a new APK, and otherwise diffs resource versions, downloads changed files in parallel
 * and extracts updated Lua before startgame begins background downloading and fires updateEnd.
 * Progress and messages leave through the updateInfo, updateProcess and updateErrorInfo callbacks.
 * setError stops the main coroutine and sets haserror, which blocks startgame and APK
 * installation.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using UnityEngine.Events;
using UnityEngine.UI;

public class UpdateAPK3 : MonoBehaviour
{
	/// <summary>
	/// Shared with Update, which reports this request's progress while isDownApp is set;
	/// installProc reassigns it for each request and clears it once the resource checks are done.
	/// </summary>
	WWW w;
	[Header("开启预下载app")]
	public bool openPreDownApp = false;
	/// <summary>
	/// Set only when installProc starts downloading a new APK, so Update reports progress from w
	/// only for that download.
	/// </summary>
	bool isDownApp = false;

	/// <summary>
	/// Set by setError; startgame does nothing and installApp skips installing while it is true.
	/// </summary>
	public bool haserror = false;

	public UseAppChild useapp;
	/// <summary>
	/// Static so getResDownUrl, getAppQD and isTestContext can read it; it is filled in
	/// checkUpdateProc before installProc runs, so those helpers need it set first.
	/// </summary>
	public static GameVersionInfo codeVersionInfo;
	public GameResVersionInfo resVersionInfo;
	

	public SDKRec sdk;

	public static BackGroundDown bgdown;

	/// <summary>
	/// Files the resource diff marked for later download; after a resource check it is never null,
	/// since a null result is replaced by an empty list.
	/// </summary>
	public List<resfileInfo> delayUpdate;
	public static CRCFileCalculate filecal;

	/// <summary>
	/// Only updateEnd is null-checked before being invoked; updateErrorInfo, updateInfo,
	/// updateProcess and updateStart are called directly, so they must be assigned before Start
	/// runs.
	/// </summary>
	public UnityAction<string> updateErrorInfo;
	public UnityAction<string> updateInfo;
	public UnityAction<float> updateProcess;
	public UnityAction<UseAppChild, GameVersionInfo, GameResVersionInfo> updateEnd;
	public UnityAction<UseAppChild, GameVersionInfo, GameResVersionInfo> updateStart;

	/// <summary>
	/// Invoked with the loaded UseAppChild before GameVersionInfo is read; it is called without a
	/// null check, so it must be assigned.
	/// </summary>
	public Func<UseAppChild, IEnumerator> onSDKInit;

	float startUpdateTime;
	/// <summary>
	/// Set when resinited.txt was missing, i.e. on the first launch; startgame then reports how
	/// long the update took.
	/// </summary>
	bool isFirstUpdate = false;
	void Start()
	{
		ResDefine.init();
		startUpdateTime = Time.time;
		filecal = new CRCFileCalculate();
		// Kept so setError can stop the update flow.
		updateCoroutine=StartCoroutine(checkUpdateProc());
	}

	Coroutine updateCoroutine;
	public IEnumerator checkUpdateProc()
	{
		// Keeps the screen on while files download and unpack.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// On any other platform nothing runs, so updateStart and updateEnd never fire.
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WindowsPlayer)
		{
			updateInfo("检查更新");
			useapp = new UseAppChild();
			yield return useapp.loadAppVersionInfo();
			yield return onSDKInit(this.useapp);
			var lp = GameVersionInfo.loadAppVersionInfo (useapp.appChild);
			yield return lp;
			codeVersionInfo = lp.result;
			// Overrides the loaded protocol version with a fixed value.
			codeVersionInfo.protoVersion = "2018511";
			// If the persisted resource version can't be read, a fresh GameResVersionInfo is used
			// instead.
			try
			{
				resVersionInfo = GameResVersionInfo.readFromPersistent();
			}
			catch
			{
				resVersionInfo = new GameResVersionInfo();
			}

			updateStart(this.useapp, codeVersionInfo, resVersionInfo);

			updateInfo("检查更新...");
			yield return installProc();
		}
	}


	/// <summary>
	/// True only for local-area reachability; no connection also returns false, so callers treat
	/// offline like mobile data.
	/// </summary>
	public static bool isWifiAvilible(){
		if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
			return true;
		return false;
	}
	public static bool isMoveNetAvilible(){
		if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
			return true;
		return false;
	}

	#region 游戏开始
	IEnumerator startgame()
	{
		if (!haserror)
		{
			updateInfo("更新完成");
			if(isFirstUpdate){
				// Rounds the elapsed seconds down to a multiple of 5, e.g. 37 becomes 35, before
				// sending it as an analytics event.
				int uptime=(int)(Time.time-startUpdateTime);
				uptime-=uptime%5;
				Debug.Log("第一次更新耗时："+uptime);
				TalkingDataGA.OnEvent1 ("第一次更新耗时", uptime.ToString());
			}

			bgdown = new BackGroundDown();
			// On mobile data the player is asked first; declining passes null to init instead of
			// this component.
			if (isWifiAvilible()) {
				if(Application.platform == RuntimePlatform.WindowsPlayer)
					bgdown.init(this);
				else
					bgdown.init(this);
				
			} else {
				TalkingDataGA.OnEvent0("移动网络bgdown");
				var w = PopWindow.showSelectWindow ("是否在移动网络中下载剩余资源？");
				yield return w;
				if(w.stateResult)
					bgdown.init(this);
				else
					bgdown.init(null);
			}
			updateInfo("开始游戏");
			// Copies the delegate to a local before the null check and the call.
			var us = updateEnd;
			if (us!=null) {
				us(useapp, codeVersionInfo, resVersionInfo);
			}
			if(openPreDownApp){
				StartCoroutine(preDownApp());
			}
		}
	}
	#endregion

	/// <summary>
	/// Acts only while updateCoroutine is set, so only the first error is reported; later calls do
	/// nothing.
	/// </summary>
	void setError(string error)
	{
		if (updateCoroutine != null)
		{
			haserror = true;
			updateErrorInfo(error);
			StopCoroutine(updateCoroutine);
			updateCoroutine = null;
		}
	}
	/// <summary>
	/// Returns false after calling setError. With checkNet, a body containing both "&lt;" and
	/// "DOCTYPE" is rejected as an HTML page returned in place of the expected text.
	/// </summary>
	bool isNoError(WWW w,bool checkNet=false)
	{
		if (w.error != null)
		{
			setError("downError:\n" + w.error+"\n"+w.url);
			return false;
		}
		if (checkNet)
		{
			if (w.text.Contains("<") && w.text.Contains("DOCTYPE"))
			{
				setError("网络连接异常！\n" + w.url);
				return false;
			}
		}

		return true;
	}
		
	IEnumerator installProc()
	{
		updateInfo("检查安装包");
		// Marker files recording that bundled resources and Lua were unpacked; if a marker is
		// missing, the matching unpack step runs.
		var resinitfile = Application.persistentDataPath + "/resinited.txt";
		var luainitedfile = Application.persistentDataPath + "/luainited.txt";
		if (!File.Exists (resinitfile)) {
			updateInfo ("解压资源");
			// Reads allres.zip from StreamingAssets; if that fails, the marker is still created,
			// so the step is not tried again.
			var testzip = new WWW (zipResPathWWW ());
			yield return testzip;
			if (testzip.error == null) {
				yield return unZipBts (testzip.bytes, Application.persistentDataPath);
				File.Create (resinitfile).Close ();
				isFirstUpdate = true;
				updateInfo ("解压完成");
				Debug.Log ("copy end!");
			} else {
				File.Create (resinitfile).Close ();
				isFirstUpdate = true;
			}
		}

		// The Lua folder's presence marks that the bundled lua.zip was already copied and
		// extracted.
		if (!Directory.Exists (Application.persistentDataPath + "/Lua")) {
			updateInfo ("解压资源。");
			yield return UnityFile.copyStreamFile ("lua.zip", Application.persistentDataPath + "/lua.zip");
			if (!File.Exists (Application.persistentDataPath + "/lua.zip")) {
				PopWindow.showOKWindow ("解压错误1");
			}
			string unziperror;
			ZipUnitl.UnZipFile (Application.persistentDataPath + "/lua.zip", Application.persistentDataPath,out unziperror);
			if (unziperror == null || unziperror == string.Empty) {
				
			} else {
				PopWindow.showOKWindow ("解压错误2:"+unziperror);
				yield break;
			}
			File.Delete (Application.persistentDataPath + "/lua.zip");
		}
		// Removes installer files left from an earlier run, since the app has restarted since
		// then.
		if (File.Exists (Application.persistentDataPath + "/preDownInstalled.apk"))
		{
			File.Delete (Application.persistentDataPath + "/preDownInstalled.apk");
		}
		if (File.Exists (Application.persistentDataPath + "/newUpdate.apk"))
		{
			File.Delete (Application.persistentDataPath + "/newUpdate.apk");
		}
		updateInfo("检查更新程序...");
		string downUrl = codeVersionInfo.updateUrl;

		// This updateUrl value skips every app and resource check and starts the game directly.
		if (downUrl == "jio32")
		{
			StartCoroutine(startgame());
			yield break;
		}

		// URL shape: updateUrl/app/<appChild>/appversion.txt.
		string appVersionUrl = downUrl + "/app/" + getAppQD() + "/appversion.txt";

		w = new WWW(appVersionUrl);
		yield return w;
		// A 404 is not fatal here and falls through to the body check; other errors stop the flow
		// with a message but without setError, so haserror stays false.
		if (w.error != null)
		{
			if (!w.error.Contains("404"))
			{
				updateInfo("网络连接出错:" + w.error);
				yield break;
			}
		}
		if (w.text.Contains("<") || w.text.Contains ("DOCTYPE")|| w.text.Contains ("404 Not Found")) {
			updateInfo ("更新服务器错误:" + w.text);
			yield break;
		}
		UpdateAppVersionInfo serverApp=new UpdateAppVersionInfo();
		serverApp.deserAppVersion(w.text);
		var serverAppVersionName = serverApp.appname;
		//如果需要更新apk
		if (codeVersionInfo.appID < serverApp.appID)
		{
			// Set by preDownApp. If the pre-downloaded APK has exactly the server's app ID and the
			// file exists, it is installed without downloading.
			int perDownAppID =PlayerPrefs.GetInt("preDownAppID", -1);
			if (perDownAppID == serverApp.appID && File.Exists(Application.persistentDataPath + "/preDown.apk"))
			{
				updateInfo("零流量安装");
				File.Move(Application.persistentDataPath + "/preDown.apk", Application.persistentDataPath + "/preDownInstalled.apk");
				// A version name containing "full" deletes resinited.txt, so the new build unpacks
				// its bundled resources again on the next launch.
				if (serverAppVersionName.Contains("full"))
				{
					File.Delete(resinitfile);
				}
				installApp(Application.persistentDataPath + "/preDownInstalled.apk");
				yield break;
			}

			if (!isWifiAvilible())
			{
				// Size is shown in whole MB through integer division, e.g. 15,000,000 bytes gives
				// 14.
				var win = PopWindow.showSelectWindow("正在使用移动网络，更新程序大小" + serverApp.appSize / 1024 / 1024 + "(mb),是否下载？");
				yield return win;
				if(!win.stateResult)
				{
					PopWindow.showOKWindow("未完成更新即将退出游戏", ()=>{
						Application.Quit();
					});
					yield break;
				}
			}
			updateInfo("下载更新程序...");
			isDownApp = true;
			string downAppPath = downUrl + "/app/" + getAppQD() + "/" + serverAppVersionName;

			string filepath = Application.persistentDataPath + "/newUpdate.apk";
			// Retries until a download ends without error; each failure shows a popup and starts
			// over with a fresh WaitDown.
			while (true) {
				WaitDown endstate=new WaitDown(serverAppVersionName);
				DownLoadFile(downAppPath, filepath, endstate,
					(WaitDown token,float cur)=>
					{
						token.persent=cur;
					},
					(WaitDown token,Exception error)=>
					{
						token.setend();
						token.error=error;
					}
				);
				// Pumps progress every frame until the completion callback calls setend.
				while(endstate.keepWaiting){
					updateProcess(endstate.persent);
					yield return null;
				}
				if(endstate.error==null)
					break;
				PopWindow.showOKWindow("下载更新程序出错");

			}
			updateInfo("更新完成，正在安装...");
			if (serverAppVersionName.Contains("full"))
			{
				File.Delete(resinitfile);
			}
			updateInfo("更新完成，正在安装1...");
			if (!haserror)
			{
				installApp(filepath);
			}
			yield break;


		}

		updateInfo("检查资源更新...");
		// If stopUpdateRes.txt contains "resfalse", the resource update step is skipped entirely.
		w = new WWW(downUrl + "/stopUpdateRes.txt");
        yield return w;
		if (!isNoError(w,true)) yield break;
		var stopInfo = w.text;
		w.Dispose();
		w = null;

		bool hasnewluaFile = false;
		if (!stopInfo.Contains("resfalse"))
		{
			// Jump target that restarts the whole resource check after a failed batch download.
			NEXT:
			updateInfo("检查资源...");
			w = new WWW(
				getResDownUrl("resversion.txt")
				);
			yield return w;
			if (!isNoError(w,true)) yield break;
			var serverversion = GameResVersionInfo.deser(w.bytes);
			w.Dispose();
			w = null;
            Debug.Log("localres:"+resVersionInfo.resVersionID+",serverres:"+serverversion.resVersionID);
            UpdateInfo update=new UpdateInfo();
            // getUpdateRes fills update with the files to download now and the files to defer.
            yield return GameResVersionInfo.getUpdateRes(resVersionInfo, serverversion, update, updateProcess);
            
            
			updateInfo("检查下载资源...");
			updateProcess(0f);
			yield return null;
			var updatelist = update.updateList;
            delayUpdate = update.delayUpdate;
			if (delayUpdate == null)
				delayUpdate = new List<resfileInfo>();

			//下载更新列表的资源
			if ( updatelist.Count > 0)
			{
				updateInfo("下载更新...");
				updateProcess(0f);
				yield return null;

				int updatesize = getUpdateSize(updatelist);
				if (!isWifiAvilible())
				{
					// Prompts only above 1 MB, with the size rounded to one decimal, e.g.
					// 2,621,440 bytes gives 2.5.
					float updateSizeMB = updatesize / 1024f / 1024f;
					if (updateSizeMB > 1)
					{
						updateSizeMB = (float)Math.Round(updateSizeMB, 1);
						var win = PopWindow.showSelectWindow("正在使用移动网络，更新资源大小" + updateSizeMB + "(mb),是否下载？");
						yield return win;
						if(!win.stateResult){
							PopWindow.showOKWindow("未完成更新即将退出游戏", ()=>{
								Application.Quit();
							});
							yield break;
						}
					}
				}

				updateInfo("下载更新资源:" + updatelist.Count);
				// If the Lua archive is among the downloads, its marker is deleted so the archive
				// is extracted further below.
				if (updatelist.Exists ((resfileInfo r) => {
					return r.abName == ResDefine.luazipname;
				})) 
				{
					hasnewluaFile = true;
					File.Delete (luainitedfile);
				}
				updateProcess(0f);
				yield return null;

				var downre =downUpdateList1(updatelist,updatesize);
				yield return downre;
				// The last value yielded by downUpdateList1 is true when any file failed, and the
				// whole check then restarts from NEXT. Files that succeeded were already added to
				// resVersionInfo by their callbacks.
				if((bool)downre.Current){
					PopWindow.showOKWindow("下载更新出错重新下载");
					goto NEXT;
				}
				// The version ID only advances and is saved after a batch with no errors.
				resVersionInfo.resVersionID = serverversion.resVersionID;
				resVersionInfo.saveToPersistent();


			}
		}
		w = null;
        yield return Resources.UnloadUnusedAssets();

        // Extracts the Lua archive into /Lua. Success writes luainited.txt; failure deletes it, so
        // the next launch tries again.
        if (hasnewluaFile||!File.Exists(luainitedfile))
        {
			Debug.Log ("更新lua");
			string unziperror;
			ZipUnitl.UnZipFile (Application.persistentDataPath + "/" + ResDefine.luazipname, Application.persistentDataPath + "/Lua",out unziperror);
			if (unziperror == null || unziperror == string.Empty) {
				File.Create (luainitedfile).Close ();
			} else {
				File.Delete(luainitedfile);
				PopWindow.showOKWindow ("解压更新资源错误3:" + unziperror);
			}
        }

		StartCoroutine(startgame());


    }

	/// <summary>
	/// Total bytes to download, summed from each entry's fileSize as an int.
	/// </summary>
	int getUpdateSize(List<resfileInfo> updatelist)
	{
		int result= 0;
		foreach(var a in updatelist)
		{
			result += a.fileSize;
		}
		return result;
	}

	/// <summary>
	/// URL of the full resource archive bundled in StreamingAssets.
	/// </summary>
	public string zipResPathWWW(){
		return getWWWStreamDir() + "/allres.zip";
	}
	[ContextMenu("testUnZip")]
	void testUnZip(){
		StartCoroutine (testunzip ());
	}
	IEnumerator testunzip(){
		yield return UnityFile.copyStreamFile ("lua.zip", Application.persistentDataPath + "/lua.zip");
		string unziperror;
		ZipUnitl.UnZipFile (Application.persistentDataPath + "/lua.zip", Application.persistentDataPath, out unziperror);

	}

	/// <summary>
	/// URL shape: updateUrl/res/&lt;resChild&gt;/&lt;resName&gt;.
	/// </summary>
	public string getResDownUrl(string resName){
		return codeVersionInfo.updateUrl + "/res/" +codeVersionInfo.resChild +"/"+ resName;
	}
	/// <summary>
	/// Extracts the zip from memory into outdir one entry at a time, yielding a frame per entry.
	/// Progress is the compressed stream position over the total byte length, and updateProcess
	/// ends at 1.
	/// </summary>
	public IEnumerator unZipBts(byte[] bts, string outdir)
	{
		string rootFile = " "; //用来找根目录
		var zipStream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(new MemoryStream(bts));
		int ZipStreamLen = bts.Length;
		const int buffSize = 8192;
		var buff = new byte[buffSize];


        float preUnZipPos = 0f;
        float unzippos = 0f;
        updateProcess(0f);
        var theEntry=zipStream.GetNextEntry();
		while(theEntry!=null)
		{
			var entry=theEntry;
			if (entry.Name != null && entry.Name != string.Empty)
			{
				string unzipFilepath = outdir + "/" + entry.Name;

				yield return null;
				try
				{
					FileStream fs = File.Create(unzipFilepath);
					int size;
					do
					{
						size = zipStream.Read(buff, 0, buffSize);
						if (size > 0)
						{
							fs.Write(buff, 0, size);
						}
					} while (size > 0);
					fs.Close();
                    // Fraction of the compressed data consumed so far, e.g. position 512,000 of
                    // 2,048,000 gives 0.25.
                    unzippos = (float)zipStream.Position / (float)ZipStreamLen;
					theEntry=zipStream.GetNextEntry();
                }
                catch (Exception e)
				{
					setError("unzip:" + e.ToString());
				}

                // Reports progress only after it grows by more than 0.1%, so small entries don't
                // each cause a UI update.
                if (unzippos- preUnZipPos>0.001f)
                {
                    preUnZipPos = unzippos;
                    updateProcess(unzippos);
                    yield return null;
                }
              
            }
		}


        updateProcess(1f);
        zipStream.Close();
	}

    /// <summary>
    /// Starts one download per file and keeps at most five in flight: once a sixth is added, it
    /// polls every frame until finished ones are removed. Overall progress is (finished + sum of
    /// active fractions) / file count, e.g. 3 finished plus two at 0.5 out of 10 gives 0.4. The
    /// final yielded bool tells whether any download failed.
    /// </summary>
    IEnumerator downUpdateList1(List<resfileInfo> updatelist,int sizeCount)
    {
		List<WaitDown> downStates = new List<WaitDown>();
		int downOKNumber = 0;
		// Serializes the resVersionInfo.addInfo calls made from the completion callbacks.
		object addlock = new object ();

		List<string> errorlist = new List<string> ();
		foreach (var abinfo in updatelist) {
			var downstate = new WaitDown (abinfo.abName);
			downStates.Add (downstate);
			DownLoadFile (getResDownUrl(abinfo.abName), Application.persistentDataPath + "/" + abinfo.abName, downstate,
				(WaitDown token,float cur)=>{
					token.persent=cur;
				},
				(WaitDown token,Exception error)=>{
					lock(addlock){
						if(error==null)
							resVersionInfo.addInfo(abinfo);
					}
					// The error is stored before setend, so a poller that sees keepWaiting turn
					// false also reads the final error.
					token.error=error;
					token.setend();
				});

			while (downStates.Count > 5) {
				// The removal predicate also collects the errors of finished downloads before
				// dropping them.
				downOKNumber+=downStates.RemoveAll(
					(WaitDown w)=>
					{
						if(w.error!=null){
							errorlist.Add(w.error.ToString());
							Debug.Log(w.downname+" "+w.error.ToString());
						}
						return !w.keepWaiting;
					}
				);

				float downdingp = 0f;
				foreach(var w  in downStates)
				{
					downdingp+= w.persent;
				}
				updateProcess ((downOKNumber+downdingp)/ updatelist.Count);
				yield return null;
			}
		}

		// Drains the remaining downloads the same way once every file has been started.
		while (downStates.Count > 0) {
			downStates.RemoveAll(
				(WaitDown w)=>
				{
					if(w.error!=null){
						errorlist.Add(w.error.ToString());
						Debug.Log(w.downname+" "+w.error.ToString());
					}
					return !w.keepWaiting;
				}
			);

			float downdingp = 0f;
			foreach(var w  in downStates)
			{
				downdingp+= w.persent;
			}
			updateProcess ((downOKNumber+downdingp)/ updatelist.Count);
			yield return null;
		}

		// installProc reads this value through Current after the enumerator finishes.
		yield return errorlist.Count > 0?true:false;
    }

    /// <summary>
    /// Tries InstallAPK and falls back to InstallAPK2 if it throws; if both throw, the error goes
    /// to setError.
    /// </summary>
    private void installApp(string  filepath)
    {
		string installerror = null;
		try
		{
			InstallAPK(filepath);
		}
		catch
		{
			updateInfo("重新尝试安装...");
			try
			{
				InstallAPK2(filepath);
			}
			catch(Exception error)
			{
				installerror = "安装程序出错:" + filepath+"\n"+error.ToString() ;
			}
		}
		if (installerror != null)
			setError(installerror);
    }

    /// <summary>
    /// Opens the Android package installer with an ACTION_VIEW intent through JNI, then kills the
    /// app's own process so the installer can replace it.
    /// </summary>
    private void InstallAPK(string path)
    {
        AndroidJavaClass intentCls = new AndroidJavaClass("android.content.Intent");
        string ACTION_VIEW = intentCls.GetStatic<string>("ACTION_VIEW");
        int FLAG_ACTIVITY_NEW_TASK = intentCls.GetStatic<int>("FLAG_ACTIVITY_NEW_TASK");

        AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent", ACTION_VIEW);

        //兼容7.0安装 
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject curActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        // From API level N on, the APK is shared through a FileProvider content URI with a read
        // grant; earlier versions use a file URI and name the package installer activity
        // explicitly.
        if (new AndroidJavaClass("android.os.Build$VERSION").GetStatic<int>("SDK_INT") >= new AndroidJavaClass("android.os.Build$VERSION_CODES").GetStatic<int>("N"))
        {
            intent.Call<AndroidJavaObject>("addFlags", intentCls.GetStatic<int>("FLAG_GRANT_READ_URI_PERMISSION"));

            AndroidJavaClass fileProvider = new AndroidJavaClass("android.support.v4.content.FileProvider");
            AndroidJavaObject fileUri = fileProvider.CallStatic<AndroidJavaObject>("getUriForFile", curActivity, "com.jj.tt.fileprovider", new AndroidJavaObject("java.io.File", path));
            intent.Call<AndroidJavaObject>("setDataAndType", fileUri, "application/vnd.android.package-archive");
			
        }
        else
        {
            AndroidJavaObject fileO = new AndroidJavaObject("java.io.File", path);
            AndroidJavaClass uriCls = new AndroidJavaClass("android.net.Uri");
            AndroidJavaObject uriCO = uriCls.CallStatic<AndroidJavaObject>("fromFile", fileO);

            intent.Call<AndroidJavaObject>("setDataAndType", uriCO, "application/vnd.android.package-archive");
            intent.Call<AndroidJavaObject>("addFlags", FLAG_ACTIVITY_NEW_TASK);
            intent.Call<AndroidJavaObject>("setClassName", "com.android.packageinstaller", "com.android.packageinstaller.PackageInstallerActivity");

        }

        curActivity.Call("startActivity", intent);

        // Once this succeeds, no code after the call runs in this process.
        new AndroidJavaClass("android.os.Process").CallStatic("killProcess", new AndroidJavaClass("android.os.Process").CallStatic<int>("myPid"));
    }

    /// <summary>
    /// 安装APK
    /// </summary>
    /// <param name="path">APK存储路径</param>
    private void InstallAPK2(string path)
    {
        // Fallback intent with a plain file URI and no flags or explicit installer activity, then
        // the same process kill.
        AndroidJavaClass intentCls = new AndroidJavaClass("android.content.Intent");
        string ACTION_VIEW = intentCls.GetStatic<string>("ACTION_VIEW");
        int FLAG_ACTIVITY_NEW_TASK = intentCls.GetStatic<int>("FLAG_ACTIVITY_NEW_TASK");
        AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent", ACTION_VIEW);


        AndroidJavaObject fileO = new AndroidJavaObject("java.io.File", path);

        AndroidJavaClass uriCls = new AndroidJavaClass("android.net.Uri");
        AndroidJavaObject uriCO = uriCls.CallStatic<AndroidJavaObject>("fromFile", fileO);

        intent.Call<AndroidJavaObject>("setDataAndType", uriCO, "application/vnd.android.package-archive");

        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject curActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        curActivity.Call("startActivity", intent);

        new AndroidJavaClass("android.os.Process").CallStatic("killProcess", new AndroidJavaClass("android.os.Process").CallStatic<int>("myPid"));
    }
    /// <summary>
    /// Wraps saveABAsync in a WaitBoolState that becomes true on success and false on error.
    /// </summary>
    public static WaitBoolState saveToPersistentAsync(string abName, WWW w)
    {
		WaitBoolState wait = new WaitBoolState();
		saveABAsync(w.bytes, abName, (object o, string error) => {
			if (error != null) {
				wait.setState(false);
			}else{
				wait.setState(true);
			}
		},null);
		return wait;
        
    }

	/// <summary>
	/// Creates the file under persistentDataPath and writes it asynchronously. end receives endobj
	/// and "error" on failure, or null on success; after the write it runs from the async
	/// completion callback.
	/// </summary>
	public static void saveABAsync(byte[] bts,string abName,UnityAction<object,string> end,object endobj)
    {
        string cachepath = Application.persistentDataPath;
        var path = cachepath + "/" + abName;
        FileStream fs=null;
        try
        {
			fs = File.Create(path);
        }
        catch (Exception e)
        {
			Debug.LogError("acreatefile error:" + path +"\n"+e.ToString());
			end(endobj,"error");
            return;
        }


        fs.BeginWrite(bts, 0, bts.Length, (IAsyncResult ar) =>
        {

            try
            {
                fs.EndWrite(ar);
            }
            catch (Exception e)
            {
				Debug.LogError("存储文件错误:" + e.ToString());
				end(endobj,"error");
				return;
            }
            finally
            {
                // The stream is closed in finally, before the success callback runs.
                fs.Close();
            }
            if(end!=null)
				   end(endobj,null);
		}, null);
       
         
    }
    /// <summary>
    /// Synchronous write to persistentDataPath; a failure to create the file is logged and the
    /// method returns without writing.
    /// </summary>
    static void saveABSync(string abName,byte[] bts)
    {
        string cachepath = Application.persistentDataPath;
        var path = cachepath + "/" + abName;
        FileStream fs;
        try
        {
            fs = File.Create(path);
        }
        catch (Exception e)
        {
            Debug.LogError("createfile error:" + path+"\n"+e.ToString());
            return;
        }

        fs.Write(bts,0,bts.Length);
        fs.Close();
    }
    public static bool isPersistentExitAB(string abName)
    {
        return File.Exists(ResDefine.getABPath(abName));
    }

    /// <summary>
    /// Skips if preDown.apk already exists. It reads predownapp/appversion.txt and the main
    /// appversion.txt, and downloads only when the pre-download ID is above both the installed ID
    /// and the current server ID. It then saves the file as preDown.apk and stores the ID in
    /// PlayerPrefs for installProc.
    /// </summary>
    IEnumerator preDownApp()
    {
        if (File.Exists(Application.persistentDataPath + "/preDown.apk"))
        {
            yield break;
        }

        var w = new WWW(codeVersionInfo.updateUrl + "/app/" + getAppQD() + "/predownapp/appversion.txt");
        yield return w;
        if (w.error != null)
        {
            yield break;
        }
        UpdateAppVersionInfo predownVersionInfo=new UpdateAppVersionInfo();
        predownVersionInfo.deserAppVersion(w.text);
        int predownAppID = predownVersionInfo.appID;
        w.Dispose();

        w = new WWW(codeVersionInfo.updateUrl + "/app/" + getAppQD() + "/appversion.txt");
        yield return w;
        if (w.error != null)
        {
            yield break;
        }
        var serverapp=new UpdateAppVersionInfo();
        serverapp.deserAppVersion(w.text);
        int serverAPPID = serverapp.appID;
        w.Dispose();

        if (codeVersionInfo.appID < predownAppID && predownAppID > serverAPPID)
        {
            w = new WWW(codeVersionInfo.updateUrl + "/app/" + getAppQD() + "/predownapp/"+predownVersionInfo.appname);
            yield return w;
            if (isNoError (w, false)) {
				saveABAsync (w.bytes, "preDown.apk", (object endw, string error)=> {
					((WWW)endw).Dispose();
				},w);
                PlayerPrefs.SetInt("preDownAppID", predownAppID);
            }
        }
    }
    // Update is called once per frame
    void Update() {
        if (w != null)
        {
            // Only the APK download reports through here; resource downloads report from their own
            // loops.
            if (!w.isDone && isDownApp && updateProcess != null)
            {
                updateProcess(w.progress);
            }
        }

        // bgdown is static; once startgame creates it, it is ticked every frame from here.
        if (bgdown != null)
        {
            bgdown.Update();
        }
    }
    private void OnDestroy()
    { 
        if (bgdown!=null)
        {
            bgdown.onDestory();
        }
    }
	private void OnApplicationPause(bool pause)
	{
		// Sends an analytics event only while updating, before startgame has created bgdown.
		if (bgdown == null) {
			TalkingDataGA.OnEvent1 ("更新进入后台", pause.ToString());
		}
	}

    public static string getWWWStreamDir()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return "file://" + Application.streamingAssetsPath;
        }else if (Application.platform ==RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            return "file:///" + Application.streamingAssetsPath;
        }
        return Application.streamingAssetsPath;
    }
    ///下载文件
    public static void downLoadFile(string downUrl, string localPath,int fileSize, Action<int, int> process)
    {
		// Downloads into localPath plus "_dtemp" and moves it over localPath only on success, so a
		// partial download never replaces the target. Progress reports received and total bytes as
		// ints.
		var tempPath = localPath + "_dtemp";
		if (File.Exists (tempPath)) {
			File.Delete (tempPath);
		}
        System.Net.WebClient client = new System.Net.WebClient();
		client.DownloadFileAsync (new Uri (downUrl), tempPath);

        client.DownloadProgressChanged += (object sender, System.Net.DownloadProgressChangedEventArgs arg) =>
        {
            if (process != null)
            {
                process((int)arg.BytesReceived, (int)arg.TotalBytesToReceive);
            }

            Debug.Log(arg.TotalBytesToReceive);

        };
        Debug.Log(client.Headers.Count);
        client.DownloadFileCompleted += (object s, AsyncCompletedEventArgs arg) =>
        {
			if (arg.Error != null || arg.Cancelled) {
				client.Dispose();
				return;
			}
			if (File.Exists (localPath)) {
				File.Delete (localPath);
			}
			File.Move (tempPath, localPath);
            client.Dispose();
        };
    }
	/// <summary>
	/// usertoken travels as the request's UserState and is handed to both callbacks. Progress is a
	/// fraction, e.g. 45 percent gives 0.45, and end receives the error, which is null on success.
	/// </summary>
	public static void DownLoadFile(string url, string localPath,WaitDown usertoken,Action<WaitDown,float> process,Action<WaitDown,Exception> end)
	{
		var client = new System.Net.WebClient();

		client.DownloadFileAsync (new Uri (url), localPath,usertoken);

		client.DownloadProgressChanged += (object s, System.Net.DownloadProgressChangedEventArgs arg) =>
		{
			WaitDown downstate=arg.UserState as WaitDown;
			float persent=(float)arg.ProgressPercentage/100;
			process(downstate,persent);
			
		};
		client.DownloadFileCompleted += (object s, AsyncCompletedEventArgs arg) =>
		{
			end(arg.UserState as WaitDown,arg.Error);
			client.Dispose();
		};
	}

	public static bool isTestContext()
	{
		// Windows players and the "test" app channel count as a test context.
		if (Application.platform == RuntimePlatform.WindowsPlayer || codeVersionInfo.appChild=="test") {
			return true;
		}
		return false;
	}

    public string getAppQD()
    {
        return codeVersionInfo.appChild;
	}

}
