// Stand-in for the Xam.Plugins.Settings package: a key/value store kept in a JSON file.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue, string fileName = null);
        bool GetValueOrDefault(string key, bool defaultValue, string fileName = null);
        bool AddOrUpdateValue(string key, string value, string fileName = null);
        bool AddOrUpdateValue(string key, bool value, string fileName = null);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        /// <summary>The JSON file the values are kept in; the host points it at its data folder.</summary>
        public static string FilePath { get; set; } = "settings.json";

        public static ISettings Current { get; } = new FileSettings();

        class FileSettings : ISettings
        {
            readonly object gate = new object();

            Dictionary<string, string> Load() => File.Exists(FilePath)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                : new Dictionary<string, string>();

            /// <summary>
            /// fileName, which the real plugin uses to pick a preferences file, is ignored. Every
            /// value lives in the one JSON file at FilePath, which is read again on each call.
            /// </summary>
            public string GetValueOrDefault(string key, string defaultValue, string fileName = null)
            {
                lock (gate)
                    return Load().TryGetValue(key, out var value) ? value : defaultValue;
            }

            public bool GetValueOrDefault(string key, bool defaultValue, string fileName = null)
                => bool.TryParse(GetValueOrDefault(key, null, fileName), out var value) ? value : defaultValue;

            public bool AddOrUpdateValue(string key, string value, string fileName = null)
            {
                lock (gate)
                {
                    var values = Load();
                    values[key] = value;
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
                    File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
                }
                return true;
            }

            public bool AddOrUpdateValue(string key, bool value, string fileName = null)
                => AddOrUpdateValue(key, value.ToString(), fileName);
        }
    }
}
