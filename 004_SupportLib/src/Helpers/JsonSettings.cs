/*
 * Stores one settings object as JSON in a file, by default settings.json in App.AssemblyDirectory,
 * or in a given folder.
 */
using System;
using System.IO;
using Newtonsoft.Json;

namespace SupportLib.Helpers
{
    public class JsonSettings
    {
        private string SettingFile;

        public JsonSettings(string fileName = "settings.json")
        {
            SettingFile = Path.Combine(App.AssemblyDirectory, fileName);
        }

        public JsonSettings(string location,string fileName = "settings.json")
        {
            SettingFile = Path.Combine(location, fileName);
        }

        public void Write<T>(T model)
        {
            // Overwrites the whole file with the serialized model.
            File.WriteAllText(SettingFile, JsonConvert.SerializeObject(model));
        }

        /// <summary>
        /// Falls back to a fresh T when the file is absent or its text fails to deserialize, so
        /// callers get defaults instead of an exception.
        /// </summary>
        public T Read<T>() where T : new()
        {
            if (!File.Exists(SettingFile))
            {
                return new T();
            }

            var jsonData = File.ReadAllText(SettingFile);

            T obj;

            try
            {
                obj = JsonConvert.DeserializeObject<T>(jsonData);
            }
            catch (Exception)
            {
                obj = new T();
            }

            return obj;
        }
    }
}
