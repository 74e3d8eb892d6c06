// Stand-in for the ES2 (Easy Save 2) package: keys saved to one text file, save.txt in
// Application.persistentDataPath, one "key=value" a line, arrays comma-separated.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each call rereads the whole file and each save rewrites it; values convert with the invariant
/// culture, and array loads drop empty comma-split entries.
/// </summary>
public static class ES2
{
    static string FilePath => Path.Combine(Application.persistentDataPath, "save.txt");

    static Dictionary<string, string> Read() => File.Exists(FilePath)
        ? File.ReadAllLines(FilePath).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
        : new Dictionary<string, string>();

    static void Write(string key, string value)
    {
        var all = Read();
        all[key] = value;
        File.WriteAllLines(FilePath, all.Select(p => p.Key + "=" + p.Value));
    }

    static T Parse<T>(string text) => (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);

    public static void Save<T>(T value, string key) => Write(key, Convert.ToString(value, CultureInfo.InvariantCulture));
    public static void Save<T>(T[] value, string key) => Write(key, string.Join(",", value.Select(v => Convert.ToString(v, CultureInfo.InvariantCulture))));
    public static bool Exists(string key) => Read().ContainsKey(key);
    public static T Load<T>(string key) => Parse<T>(Read()[key]);
    public static T[] LoadArray<T>(string key) => Read()[key].Split(',', StringSplitOptions.RemoveEmptyEntries).Select(Parse<T>).ToArray();
}
