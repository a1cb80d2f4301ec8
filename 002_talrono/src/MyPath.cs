/*
 * Path helpers that accept slash or backslash separators: one returns the segment at a zero-based
 * index, the other strips everything up to the first separator.
 */
using System;
using System.Collections.Generic;


    public static class MyPath
    {

        /// <summary>
        /// 从路径中获取部分路径 用于截取文件名
        /// </summary>
        public static string getDirName(string path, int index)
        {
            string[] pstr = path.Split('/', '\\');
            return pstr[index];
        }

        /// <summary>
        /// 删除第一个文件夹路径
        /// </summary>
        public static string removeFirstDir(string p)
        {
            // "a/b/c" becomes "b/c"; with no separator, IndexOfAny gives -1 and nothing is
            // removed.
            return p.Remove(0, p.IndexOfAny(new char[] { '/', '\\' }) + 1);
        }

    }
