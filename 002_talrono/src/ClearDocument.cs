/*
 * When the component starts, rewrites every HTML page under the Unity editor's offline
 * documentation folder. It removes self-closing link tags that match the pattern and writes each
 * page back in place. As a coroutine it handles one file per frame and logs the names of files
 * that throw.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System;

public class ClearDocument : MonoBehaviour
{
    IEnumerator Start()
    {
        // Shared read buffer, replaced by a larger one whenever a file exceeds it.
        byte[] arr = new byte[100000];
        var filespaths =Directory.GetFiles("C:/Program Files/Unity/Editor/Data/Documentation/en", "*.html",SearchOption.AllDirectories);
        Debug.Log(filespaths.Length);
        foreach(var fp in filespaths)
        {
            try {
                var file = File.Open(fp, FileMode.Open);
                if (file.Length > arr.Length) arr = new byte[file.Length];
                int len = file.Read(arr, 0, (int)file.Length);
                string str = Encoding.Default.GetString(arr, 0, len);
                Regex reg = new Regex("<link[^>]*google[^>]*com[^>]*/>");
                str = reg.Replace(str, string.Empty);
                var buff = Encoding.Default.GetBytes(str);
                // Setting the length before writing drops the old tail, since removing tags only
                // shortens the text.
                file.SetLength(buff.Length);
                file.Seek(0, SeekOrigin.Begin);
                file.Write(buff, 0, buff.Length);
                file.Close();
            } catch {
                Debug.Log("err:" + Path.GetFileName(fp));
            }
            yield return null;
            Debug.Log("clear:" + Path.GetFileName(fp));
        }
    }

    // Update is called once per frame
    void Update()
    {

    }



}
