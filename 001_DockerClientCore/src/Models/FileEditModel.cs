/*
 * Holds a remote file's lines for editing; ToString joins them with the platform newline and gives
 * an empty string when Items is null.
 */
using System;

namespace DockerClient.Core.Models
{
    public class FileEditModel
    {
        public string[] Items { get; set; }
        public string FileName { get; set; }
        public bool HasSave { get; set; }

        public override string ToString()
        {
            if (Items != null)
                return string.Join(Environment.NewLine, Items);
            return "";
        }
    }
}
