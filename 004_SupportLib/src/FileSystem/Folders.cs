/*
 * Resolves well-known per-user folders and a log directory, and wraps directory creation,
 * clearing, recursive copying and deletion. LogPath relies on IO.Combine, so reading it on a
 * non-Unix platform creates the log folder under App.AssemblyDirectory when that folder is
 * missing. The IO methods act directly on the file system: deletions are recursive, and copies
 * overwrite files of the same name.
 */
using System;
using System.IO;
using System.Linq;
using SupportLib.Extensions;

namespace SupportLib.FileSystem
{
    public class Folders
    {
        public static string AppDataRoaming
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            }
        }

        public static string AppDataLocal
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            }
        }

        public static string Desktop
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            }
        }

        public static string UserFolder
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            }
        }
        

        public static string LogPath
        {
            get
            {
                string path;

                // Unix platforms use the system log folder; on other platforms the folder sits
                // under App.AssemblyDirectory.
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    path = Path.Combine("/var", "log");
                }
                else
                {
                    path = IO.Combine(true, false, App.AssemblyDirectory, "log");
                }

                return path;
            }
        }
    }
    public class IO
    {
        public static string Combine(bool createPath, bool clearPath, params string[] paths)
        {
            // Path.Combine restarts at any rooted element, so a later absolute path discards the
            // earlier ones.
            string path = Path.Combine(paths);

            if (Directory.Exists(path))
            {
                // Clearing deletes the whole tree; with createPath false the returned path then no
                // longer exists, and with true it comes back empty.
                if (clearPath)
                    Directory.Delete(path, true);
            }

            if (createPath)
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        public static void CreateDir(string appPath, bool isRemoveOld = false)
        {
            if (appPath.IsNull())
                return;

            if (!Directory.Exists(appPath))
            {
                Directory.CreateDirectory(appPath);
                return;
            }

            // An existing folder is kept as it is unless isRemoveOld is set, which deletes the
            // folder with all its content and recreates it empty.
            if (isRemoveOld)
            {
                Directory.Delete(appPath, true);
                Directory.CreateDirectory(appPath);
            }
        }

        /// <summary>
        /// A call with just two paths binds to this overload, because C# prefers the candidate that
        /// needs no default argument.
        /// </summary>
        public static void CopyDir(string begin_dir, string end_dir)
        {
            // Сначала рекурсивно копируем все вложенные подкаталоги
            DirectoryInfo dir_info = new DirectoryInfo(begin_dir);
            // Перебираем каталоги
            foreach (DirectoryInfo subdir in dir_info.GetDirectories())
            {
                // Subfolders are copied before this folder's files; a destination folder is
                // created only when its source holds files, so empty source folders leave no
                // trace.
                CopyDir(subdir.FullName, Path.Combine(end_dir, subdir.Name));
            }
            // Теперь копируем все файлы каталога
            foreach (string file in Directory.GetFiles(begin_dir))
            {
                // Создаем каталог назначения, если он не существует
                if (!Directory.Exists(end_dir))
                    Directory.CreateDirectory(end_dir);

                // Получаем полное имя конечного файла
                string end_file = Path.Combine(end_dir, Path.GetFileName(file));
                // Копируем один файл
                File.Copy(file, end_file, true);
            }
        }

        /// <summary>
        /// Walks the tree the same way as the overload above, but skips files whose bare name
        /// appears in notCopy, at every depth; folders are never filtered.
        /// </summary>
        public static void CopyDir(string begin_dir, string end_dir, string[] notCopy = null)
        {
            // Сначала рекурсивно копируем все вложенные подкаталоги
            DirectoryInfo dir_info = new DirectoryInfo(begin_dir);
            // Перебираем каталоги
            foreach (DirectoryInfo subdir in dir_info.GetDirectories())
            {
                CopyDir(subdir.FullName, Path.Combine(end_dir, subdir.Name), notCopy);
            }
            // Теперь копируем все файлы каталога
            foreach (string file in Directory.GetFiles(begin_dir))
            {
                // Создаем каталог назначения, если он не существует
                if (!Directory.Exists(end_dir))
                    Directory.CreateDirectory(end_dir);

                // Получаем полное имя конечного файла
                string end_file = Path.Combine(end_dir, Path.GetFileName(file));
                // Копируем один файл
                if(notCopy != null)
                {
                    // The match is exact and case-sensitive, on the file name without its path.
                    if(!notCopy.Contains(Path.GetFileName(file)))
                        File.Copy(file, end_file, true);
                }
                else
                {
                    File.Copy(file, end_file, true);
                }
            }
        }

        /// <summary>
        /// A missing folder is ignored; an existing one is deleted with all its content.
        /// </summary>
        public static void DeleteFolder(string path)
        {
            if (Directory.Exists(path))
                Directory.Delete(path, true);
        }
    }
}
