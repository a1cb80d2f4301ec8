using System;
using System.Collections.Generic;
using System.Globalization;
using LitJson;
using UnityEngine;

namespace ConfigDataExt
{
    /// <summary>
    /// Reads one field of a config row (a JSON object) as the type of the ConfigDataBase field it
    /// fills. A value may be a JSON number/bool or its text; a list may be a JSON array or text
    /// split on ',' or '，' like ConfigExtern.splitStringToInt. A value that does not convert gives
    /// the default passed in.
    /// </summary>
    public static class JsonUtil
    {
        public static bool HasJsonKey(JsonData data, string key)
        {
            return data.ContainsKey(key);
        }

        /// <summary>
        /// True for a JSON null, an empty text and an empty array.
        /// </summary>
        public static bool IsValueEmpty(JsonData value)
        {
            if (value == null) return true;
            if (value.IsString) return ((string)value).Length == 0;
            if (value.IsArray) return value.Count == 0;
            return false;
        }

        public static int Json2Int(JsonData data, string key, int defaultValue)
        {
            double d;
            return toDouble(data[key], out d) ? (int)d : defaultValue;
        }

        public static long Json2Long(JsonData data, string key, long defaultValue)
        {
            JsonData v = data[key];
            long l;
            if (v.IsLong) return (long)v;
            if (v.IsInt) return (int)v;
            if (v.IsString && long.TryParse((string)v, NumberStyles.Integer, CultureInfo.InvariantCulture, out l)) return l;
            double d;
            return toDouble(v, out d) ? (long)d : defaultValue;
        }

        public static float Json2Float(JsonData data, string key, float defaultValue)
        {
            double d;
            return toDouble(data[key], out d) ? (float)d : defaultValue;
        }

        public static string Json2String(JsonData data, string key, string defaultValue)
        {
            JsonData v = data[key];
            return v.IsString ? (string)v : v.ToString();
        }

        /// <summary>
        /// true/false, or a number (non-zero is true), or the text of either.
        /// </summary>
        public static bool Json2Boolean(JsonData data, string key, bool defaultValue)
        {
            JsonData v = data[key];
            bool b;
            if (v.IsBoolean) return (bool)v;
            if (v.IsString && bool.TryParse(((string)v).Trim(), out b)) return b;
            double d;
            return toDouble(v, out d) ? d != 0 : defaultValue;
        }

        public static List<int> Json2IntList(JsonData data, string key)
        {
            return toList(data[key], (JsonData v) => { double d; toDouble(v, out d); return (int)d; });
        }

        public static List<float> Json2FloatList(JsonData data, string key)
        {
            return toList(data[key], (JsonData v) => { double d; toDouble(v, out d); return (float)d; });
        }

        public static List<string> Json2StringList(JsonData data, string key)
        {
            return toList(data[key], (JsonData v) => v.IsString ? (string)v : v.ToString());
        }

        /// <summary>
        /// "r,g,b" or "r,g,b,a" with 0-255 parts (alpha 255 when left out), as text or a JSON
        /// array; the same /255 scale ConfigExtern.getTypeColor uses.
        /// </summary>
        public static Color Json2Color(JsonData data, string key, Color defaultValue)
        {
            List<float> c = Json2FloatList(data, key);
            if (c.Count < 3) return defaultValue;
            return new Color(c[0] / 255f, c[1] / 255f, c[2] / 255f, c.Count > 3 ? c[3] / 255f : 1f);
        }

        static bool toDouble(JsonData v, out double d)
        {
            d = 0;
            if (v == null) return false;
            if (v.IsInt) { d = (int)v; return true; }
            if (v.IsLong) { d = (long)v; return true; }
            if (v.IsDouble) { d = (double)v; return true; }
            if (v.IsString) return double.TryParse(((string)v).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d);
            return false;
        }

        /// <summary>
        /// Elements of a JSON array, or the pieces of a text split on ',' / '，' (empty pieces
        /// dropped); a single number gives a one-element list.
        /// </summary>
        static List<T> toList<T>(JsonData v, Func<JsonData, T> conv)
        {
            List<T> result = new List<T>();
            if (v.IsArray)
            {
                for (int i = 0; i < v.Count; i++) result.Add(conv(v[i]));
            }
            else if (v.IsString)
            {
                string[] ss = ((string)v).Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string s in ss) result.Add(conv(new JsonData(s.Trim())));
            }
            else
            {
                result.Add(conv(v));
            }
            return result;
        }
    }
}
