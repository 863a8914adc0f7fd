// Stand-in for Xamarin.Essentials FilePicker, PickOptions and FileResult (the package's netstandard
// build throws off a device): the phone console answers a pick through FilePicker.Picker.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class FilePicker
    {
        /// <summary>
        /// Answers PickAsync; the phone console sets it. The default picks nothing (null), as a
        /// user who cancels the picker.
        /// </summary>
        public static Func<PickOptions, Task<FileResult>> Picker { get; set; } = options => Task.FromResult<FileResult>(null);

        public static Task<FileResult> PickAsync(PickOptions options = null)
        {
            return Picker(options);
        }
    }

    public class PickOptions
    {
        public string PickerTitle { get; set; }
    }

    public class FileResult
    {
        public FileResult(string fullPath)
        {
            FullPath = fullPath;
            FileName = Path.GetFileName(fullPath);
        }

        public string FullPath { get; }

        public string FileName { get; set; }
    }
}
