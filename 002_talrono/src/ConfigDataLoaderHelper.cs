/*
 * Returns the text of a named TextAsset and unloads the asset after reading it, or logs an error
 * and returns an empty string if the asset is not found.
 */
using UnityEngine;

public class ConfigDataLoaderHelper {
    public static string GetText(string name) {
        var textAsset = ResLoader.peekObj<TextAsset>(name);
        if (textAsset == null) {
            Debug.LogError(string.Format("config file not found: {0}", name));
            return string.Empty;
        }

        string s = textAsset.text;
        Resources.UnloadAsset(textAsset);
        return s;
    }
}
