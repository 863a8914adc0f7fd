/*
 * Only Path is stored through Bindable and notifies. The other properties are plain
 * auto-properties that raise nothing.
 */
using System;
using SupportLib.Extensions;
using SupportLib.Helpers;

namespace FileViewer.Core.Models
{
    /// <summary>
    /// A file or folder as the server lists it.
    /// </summary>
    public class FileModel : Bindable
    {
        public string Permission { get; set; }

        public string User { get; set; }

        public string Group { get; set; }

        public long Size { get; set; }

        public DateTime LastAccess { get; set; }

        public DateTime LastEdit { get; set; }

        public bool IsFolder { get; set; }

        public string Path
        {
            get => Get<string>();
            set
            {
                Set(value);
                // Name is computed from Path, so its change is announced here as well.
                OnPropertyChanged(nameof(Name));
            }
        }

        public string Name
        {
            get
            {
                // Example: "/home/user/" gives "user". For "/" the trimmed path is empty, so Name
                // falls back to "/", and a null Path gives null.
                var name = System.IO.Path.GetFileName(Path?.TrimEnd('/'));
                return string.IsNullOrEmpty(name) ? Path : name;
            }
        }

        public string GetSize => Size.FileSize();
    }
}
