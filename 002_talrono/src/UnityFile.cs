/*
 * File helpers. They read a text file, and copy a StreamingAssets file to a path by loading it
 * through WWW with a per-platform URL prefix. They also turn an absolute path under the Assets
 * folder into an Assets-relative one.
 */
using UnityEngine;
using System.Collections;
using System.IO ;

public class UnityFile {

    public static string readStrFromFile(string path) { 
        FileStream fs = File.OpenRead(path);
        StreamReader sr = new StreamReader(fs);
        string str=sr.ReadToEnd();
        sr.Close();
        return str;
    }

    public static string readStrFromStreamFile() { 
        return readStrFromFile(Application.streamingAssetsPath + "/useappchild.text");
    }


    public static IEnumerator copyStreamFile(string streamPath, string desPath) {
        // As a coroutine, waits for the load to finish, then writes all its bytes to desPath,
        // replacing any existing file.
        WWW testzip = new WWW(getWWWStreamDir() + "/"+streamPath );  yield return testzip;
        FileStream fs = File.Create(desPath);
        fs.Write(testzip.bytes, 0, testzip.bytes.Length);
        fs.Flush();
        fs.Close();
    }

    public static string getWWWStreamDir() { 
        if (Application.platform == RuntimePlatform.IPhonePlayer) { 
            return "file://"+ Application.streamingAssetsPath;
        } else if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer) { 
            return "file:///" + Application.streamingAssetsPath;
        }
        return Application.streamingAssetsPath;
    }

    public static void getForderAssets(string dataforder ) { 

        string[] filenames = Directory.GetFiles(Application.dataPath + dataforder, "*.*", SearchOption.TopDirectoryOnly);

    }

    public static string getAssetPathFromFilePath(string filePath ) { 
        // Removes the dataPath prefix, e.g. dataPath + "/Textures/a.png" becomes
        // "Assets/Textures/a.png".
        return "Assets"+filePath.Replace( Application.dataPath,string .Empty );
    }

}
