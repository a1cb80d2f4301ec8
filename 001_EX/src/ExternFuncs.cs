/*
 * Extension methods that enqueue and dequeue under a lock on the queue object itself, plus
 * directory helpers that copy, move and clear folders. CopyDir recurses through subfolders and
 * counts copied files in a static field.
 */
using System;
using System.IO;

public static class ExternFuncs
{
    public static void safeEnque<T>(this System.Collections.Generic.Queue<T> self,T t)
    {
        // Locks the queue instance, so every reader and writer must use these methods or lock the
        // same object.
        lock (self)
        {
            self.Enqueue(t);
        }
        
    }

    public static bool safeDeque<T>(this System.Collections.Generic.Queue<T> self,out T t)
    {
        // The check and the removal happen under one lock; an empty queue gives false and
        // default(T).
        lock (self)
        {
            if (self.Count > 0)
            {
                t = self.Dequeue();
                return true;
            }
            t = default(T);
            return false;
        }
    }

    /// <summary>
    /// 没得话 将遭遇 InvalidOperationException
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="self"></param>
    /// <returns></returns>
    public static T safeDeque<T>(this System.Collections.Generic.Queue<T> self)
    {
        lock (self)
        {
            return self.Dequeue();
        }
    }
}

public class IOExtern
{

    static int copyCount;
    /// <summary>
    /// 复制目录
    /// </summary>
    /// <param name="fromDir"></param>
    /// <param name="toDir"></param>
    /// <returns>成功的 文件个数</returns>
    public static int CopyDir(string fromDir, string toDir)
    {
        // copyCount is shared across the recursion and each call resets it, so the loop below
        // saves the running total before recursing and adds the subfolder's result back. With 2
        // files here and 3 in one subfolder, copied is 2, the recursive call returns 3, and the
        // total is 5.
        copyCount = 0;
        if (!Directory.Exists(fromDir))
        {
            // A missing source gives -999999 instead of a count.
            return -999999;
        }

        if (!Directory.Exists(toDir))
        {
            Directory.CreateDirectory(toDir);
        }

        string[] files = Directory.GetFiles(fromDir);

        foreach (string formFileName in files)
        {
            string fileName = Path.GetFileName(formFileName);
            string toFileName = Path.Combine(toDir, fileName);
            // File.Copy without overwrite throws if the target file already exists.
            File.Copy(formFileName, toFileName);
            copyCount++;
        }

        string[] fromDirs = Directory.GetDirectories(fromDir);

        foreach (string fromDirName in fromDirs)
        {
            string dirName = Path.GetFileName(fromDirName);
            string toDirName = Path.Combine(toDir, dirName);
            int copied = copyCount;
            copyCount = copied + CopyDir(fromDirName, toDirName);
        }
        return copyCount;
    }

    /// <summary>
    /// 移动目录
    /// </summary>
    /// <param name="fromDir"></param>
    /// <param name="toDir"></param>
    public static void MoveDir(string fromDir, string toDir)
    {
        if (!Directory.Exists(fromDir))
        {
            return;
        }

        // The source is deleted recursively only after the copy returns, so a copy exception
        // leaves the source in place.
        CopyDir(fromDir, toDir);
        Directory.Delete(fromDir, true);
    }

    public static void clearDir(string dir)
    {
        // Deletes only the files directly inside dir; subdirectories and their contents stay.
        if (Directory.Exists(dir))
        {
            string[] filenames = Directory.GetFiles(dir);
            foreach (var item in filenames)
            {
                File.Delete(item);
            }
        }
    }
}
