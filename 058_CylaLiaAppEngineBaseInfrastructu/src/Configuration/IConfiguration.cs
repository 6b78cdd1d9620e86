/*
 * Contract for a typed key/value settings store. It reads, tests, writes and removes values by
 * key. It exports the settings as a SettingNode tree, a subtree or JSON, and reports a key's
 * default value.
 */
using System;

namespace CylaLia.AppEngine.Base.Infrastructure.Configuration
{
    public interface IConfiguration
    {
        T Get<T>(string key);
        object Get(string key);
        object Get(string key, Type type);
        bool Contains(string key);
        Tuple<string, object> Set<T>(string key, T value);
        Tuple<string, object> Set(string key, string value);
        Tuple<string, object> Set(string key, object value, Type type);
        void Remove(string key);
        SettingNode ToTree();
        SettingNode ToTree(string key);
        object GetDefaultSettingValue(string key, bool newElement = false);
        string ToJson();
    }
}
