/*
 * Base for exporters that collect JSON files in a folder of their own. Each instance gets a new
 * root named by a GUID under "export" in GetRootPath(), and writes its data files into a "data"
 * subfolder of that root.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using SupportLib.FileSystem;

namespace SupportLib.Export
{
    public abstract class ExportBase
    {
        public ExportBase()
        {
            ExportRootPath = IO.Combine(true, false, GetRootPath(), "export", Guid.NewGuid().ToString());
        }

        protected virtual string GetRootPath()
        {
            return App.AssemblyDirectory;
        }

        protected void SaveToJsonFile(string name, object data)
        {
            var settings = new JsonSerializerSettings
            {
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore
            };

            var json = JsonConvert.SerializeObject(data, settings);
            File.WriteAllText(Path.Combine(ExportPath, name + ".json"), json);
        }

        protected void ClearExportPath()
        {
            Directory.Delete(ExportRootPath, true);
        }

        protected string ExportRootPath { get; set; }
        protected string ExportPath => IO.Combine(true, false, ExportRootPath, "data");
        /// <summary>
        /// The name comes from the UTC time to the minute, so two reads in the same minute give the
        /// same path. The zip lies in the root, which ClearExportPath deletes along with everything
        /// in it.
        /// </summary>
        protected string GetZipPath => Path.Combine(ExportRootPath, DateTime.UtcNow.ToString("yyyy_MM_dd_HH_mm") + ".zip");
    }
}
