/*
 * Base class for config records that fill their own public fields from a LitJson object by
 * reflection. Subclasses pass each JSON entry to the JsonData constructor. fromJson then matches
 * each public field of the runtime type to the JSON key of the same name and converts the value
 * with the JsonUtil helper for that field's declared type.
 */
using System.Collections.Generic;
using System.Reflection;
using LitJson;
using UnityEngine;
using ConfigDataExt;

public class ConfigDataBase {
    public ConfigDataBase() {
    }
    public ConfigDataBase(JsonData jdata) {
        fromJson(jdata);
    }

    public void fromJson(JsonData jdata) {
        FieldInfo[] fieldsInfos = GetType().GetFields();
        foreach (var fieldInfo in fieldsInfos) {
            // A missing or empty key is skipped, so the field keeps the value it already held,
            // such as 0 for an int or null for a list.
            if (!JsonUtil.HasJsonKey(jdata, fieldInfo.Name) || JsonUtil.IsValueEmpty(jdata[fieldInfo.Name])) {
                continue;
            }

            if (fieldInfo.FieldType == typeof(float)) {
                fieldInfo.SetValue(this, JsonUtil.Json2Float(jdata, fieldInfo.Name, 0.0f));
            } else if (fieldInfo.FieldType == typeof(int)) {
                fieldInfo.SetValue(this, JsonUtil.Json2Int(jdata, fieldInfo.Name, 0));
            } else if (fieldInfo.FieldType == typeof(string)) {
                fieldInfo.SetValue(this, JsonUtil.Json2String(jdata, fieldInfo.Name, string.Empty));
            } else if (fieldInfo.FieldType == typeof(List<int>)) {
                fieldInfo.SetValue(this, JsonUtil.Json2IntList(jdata, fieldInfo.Name));
            } else if (fieldInfo.FieldType == typeof(List<float>)) {
                fieldInfo.SetValue(this, JsonUtil.Json2FloatList(jdata, fieldInfo.Name));
            } else if (fieldInfo.FieldType == typeof(List<string>)) {
                fieldInfo.SetValue(this, JsonUtil.Json2StringList(jdata, fieldInfo.Name));
            } else if (fieldInfo.FieldType == typeof(Color)) {
                fieldInfo.SetValue(this, JsonUtil.Json2Color(jdata, fieldInfo.Name, Color.white));
            } else if (fieldInfo.FieldType == typeof(bool)) {
                fieldInfo.SetValue(this, JsonUtil.Json2Boolean(jdata, fieldInfo.Name, false));
            } else if (fieldInfo.FieldType == typeof(long)) {
                fieldInfo.SetValue(this, JsonUtil.Json2Long(jdata, fieldInfo.Name, 0L));
            } else {
                Debug.LogError("未知的属性: "+ fieldInfo.Name);
            }
        }
    }
}
