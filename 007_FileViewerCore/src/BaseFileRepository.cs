using System;

namespace FileViewer.Core
{
    /// <summary>
    /// Keeps the folder being browsed.
    /// </summary>
    public abstract class BaseFileRepository
    {
        public event EventHandler<string> CurrentCatalog;

        public string CurrentPath { get; private set; } = "/";

        /// <summary>
        /// Turns "/", an absolute path, a name in the current folder or "." (the parent of the
        /// current folder) into the folder to list, and keeps it as the current one.
        /// </summary>
        public string ChangePath(string path)
        {
            if (path == ".")
            {
                var parent = CurrentPath.TrimEnd('/');
                var index = parent.LastIndexOf('/');
                path = index > 0 ? parent.Substring(0, index) : "/";
            }
            else if (!path.StartsWith("/") && !path.StartsWith("~"))
            {
                path = CurrentPath.TrimEnd('/') + "/" + path;
            }

            CurrentPath = path;
            return path;
        }

        protected void Invoke(string path)
        {
            CurrentCatalog?.Invoke(this, path);
        }
    }
}
