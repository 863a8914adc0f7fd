// Stand-in for Xamarin.Essentials FileSystem (the package's netstandard build throws off a device):
// the app-data and cache folders live under one app folder, DC_APP_DIR or ~/.dockerclient,
// and are created on use.
using System;
using System.IO;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        public const string AppDirVariable = "DC_APP_DIR";

        /// <summary>
        /// The app folder: the DC_APP_DIR environment variable, read on every call, else ~/.dockerclient.
        /// </summary>
        public static string AppDirectory
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable(AppDirVariable);
                if (string.IsNullOrWhiteSpace(dir))
                {
                    var home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                    dir = Path.Combine(home, ".dockerclient");
                }
                return Path.GetFullPath(dir);
            }
        }

        public static string AppDataDirectory => Ensure(Path.Combine(AppDirectory, "data"));

        public static string CacheDirectory => Ensure(Path.Combine(AppDirectory, "cache"));

        private static string Ensure(string path)
        {
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
