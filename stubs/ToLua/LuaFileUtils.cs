// Stands in for ToLua's runtime (LuaInterface.LuaFileUtils): finds and reads Lua files in the Lua
// folders the game uses (persistent "Lua" first, then the data folder's).
using System.Collections.Generic;
using System.IO;

namespace LuaInterface
{
    public class LuaFileUtils
    {
        static LuaFileUtils instance;

        public static LuaFileUtils Instance
        {
            get { return instance ?? (instance = new LuaFileUtils()); }
        }

        /// <summary>Patterns where "?" stands for the file name, as package.path has them.</summary>
        public readonly List<string> SearchPaths = new List<string>();

        public LuaFileUtils()
        {
            SearchPaths.Add(LuaConst.luaResDir + "/?.lua");
            SearchPaths.Add(LuaConst.luaDir + "/?.lua");
        }

        public string FindFile(string fileName)
        {
            if (fileName.EndsWith(".lua")) fileName = fileName.Substring(0, fileName.Length - 4);
            foreach (string pattern in SearchPaths)
            {
                string path = pattern.Replace("?", fileName);
                if (File.Exists(path)) return path;
            }
            return null;
        }

        /// <summary>The file's bytes, or null when no search path has it.</summary>
        public byte[] ReadFile(string fileName)
        {
            string path = FindFile(fileName);
            return path == null ? null : File.ReadAllBytes(path);
        }
    }
}
