// Stand-in for Xamarin.Essentials Preferences (the package's netstandard build throws off a device):
// the values are kept in preferences.json in FileSystem.AppDataDirectory.
using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        private static readonly object Gate = new object();

        public static string FilePath => Path.Combine(FileSystem.AppDataDirectory, "preferences.json");

        public static string Get(string key, string defaultValue)
        {
            var token = Read(key);
            return token == null || token.Type == JTokenType.Null ? defaultValue : token.Value<string>();
        }

        public static bool Get(string key, bool defaultValue)
        {
            var token = Read(key);
            return token == null || token.Type != JTokenType.Boolean ? defaultValue : token.Value<bool>();
        }

        /// <summary>
        /// DateTime values are kept as DateTime.ToBinary, as the package does.
        /// </summary>
        public static DateTime Get(string key, DateTime defaultValue)
        {
            var token = Read(key);
            return token == null || token.Type != JTokenType.Integer ? defaultValue : DateTime.FromBinary(token.Value<long>());
        }

        public static void Set(string key, string value)
        {
            Write(key, value == null ? null : new JValue(value));
        }

        public static void Set(string key, bool value)
        {
            Write(key, new JValue(value));
        }

        public static void Set(string key, DateTime value)
        {
            Write(key, new JValue(value.ToBinary()));
        }

        private static JToken Read(string key)
        {
            lock (Gate)
            {
                return Load()[key];
            }
        }

        /// <summary>
        /// A null value removes the key, as the package does for a null string.
        /// </summary>
        private static void Write(string key, JToken value)
        {
            lock (Gate)
            {
                var all = Load();
                if (value == null)
                {
                    all.Remove(key);
                }
                else
                {
                    all[key] = value;
                }
                File.WriteAllText(FilePath, all.ToString(Formatting.Indented));
            }
        }

        private static JObject Load()
        {
            var path = FilePath;
            if (!File.Exists(path))
            {
                return new JObject();
            }
            var text = File.ReadAllText(path);
            if (string.IsNullOrWhiteSpace(text))
            {
                return new JObject();
            }
            // With DateParseHandling.None a stored string that looks like a date stays a string
            // token, so Get(string) returns the text as it was set, as the package does, rather
            // than a date reformatted by Json.NET.
            using (var reader = new JsonTextReader(new StringReader(text)) { DateParseHandling = DateParseHandling.None })
            {
                return JObject.Load(reader);
            }
        }
    }
}
