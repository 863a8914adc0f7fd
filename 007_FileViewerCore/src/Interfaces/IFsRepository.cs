using System;
using System.Collections.Generic;
using FileViewer.Core.Models;

namespace FileViewer.Core.Interfaces
{
    public interface IFsRepository
    {
        /// <summary>
        /// Raised with the folder that List is about to show.
        /// </summary>
        event EventHandler<string> CurrentCatalog;

        IEnumerable<FileModel> List(string path);

        void CreateDirectory(string path);

        void DeleteFile(string path);

        void DeleteFolder(string path);

        void Move(string from, string to);

        string ReadAllText(string path);

        void WriteToFile(string path, string text);
    }
}
