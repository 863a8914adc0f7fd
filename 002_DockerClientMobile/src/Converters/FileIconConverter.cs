using System;
using System.Linq;
using FileViewer.Core.Models;
using SupportLib.Extensions;
using Xamarin.Forms;

namespace DockerClient.Mobile.Converters
{
    /// <summary>
    /// Picks a font-glyph icon for a file browser entry: yellow for folders, gray by extension for
    /// files.
    /// </summary>
    public class FileIconConverter : IValueConverter
    {


            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // Non-FileModel input also gets an empty string, not an ImageSource.
                if (value == null)
                {
                    return "";
                }

                if (value is FileModel file)
                {

                    if (file.IsFolder)
                    {
                        return GetIcon("\uF102", Color.FromHex("#fad05a"));
                    }

                    // The text after the last dot counts as the extension; a dotless name like
                    // "Makefile" yields the whole name and gets the default icon.
                    var splited = file.Name?.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                    return GetFileIcon(splited?.LastOrDefault() ?? null);
                }

                return "";

            }



            ImageSource GetFileIcon(string ext)
            {

                // A null or empty name gets the same generic icon as unknown extensions.
                if (ext.IsNullOrEmpty())
                {
                    return GetIcon("\uF107", Color.Gray);
                }
                // Matching is case-sensitive, so "PNG" takes the default branch.
                switch (ext)
                {
                    case "html":
                    case "htm":
                    case "js":
                    case "py":
                    case "cs":
                        return GetIcon("\uF105", Color.Gray);

                    case "pem":
                    case "key":
                    case "pfx":
                    case "crt":
                        return GetIcon("\uF104", Color.Gray);

                    case "png":
                    case "jpg":
                    case "gif":
                    case "jpeg":
                        return GetIcon("\uF10B", Color.Gray);

                    case "mp3":
                        return GetIcon("\uF10A", Color.Gray);

                    case "mp4":
                    case "avi":
                        return GetIcon("\uF111", Color.Gray);

                    case "yml":
                        return GetIcon("\uF112", Color.Gray);

                    case "zip":
                        return GetIcon("\uF113", Color.Gray);

                    case "sh":
                        return GetIcon("\uF110", Color.Gray);


                    default:
                        return GetIcon("\uF107", Color.Gray);
                }

            }


            ImageSource GetIcon(string glyph, Color color)
            {
                // Every icon is size 24 and comes from the bundled font file.
                return new FontImageSource { Glyph = glyph, Size = 24, FontFamily = "docker_client.ttf", Color = color };
            }

            /// <summary>
            /// One-way only; nothing converts back.
            /// </summary>
            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                return string.Empty;
            }


        }
}
