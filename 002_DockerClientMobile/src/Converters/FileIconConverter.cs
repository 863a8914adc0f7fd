/*
 * Turns a bound FileModel into a font glyph image. Folders get a yellow folder glyph. Files get a
 * gray glyph chosen by the text after the last dot in the name. Null or non-FileModel values
 * become an empty string, and converting back always yields an empty string.
 */
using System;
using System.Linq;
using DockerClient.Mobile.Assets;
using FileViewer.Core.Models;
using SupportLib.Extensions;
using Xamarin.Forms;

namespace DockerClient.Mobile.Converters
{
    public class FileIconConverter : IValueConverter
    {


            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                if (value == null)
                {
                    return "";
                }

                if (value is FileModel file)
                {

                    // Folders are checked first, so a folder named "src.d" still shows the folder
                    // glyph.
                    if (file.IsFolder)
                    {
                        return GetIcon(Icons.Folder, Color.FromHex("#fad05a"));
                    }

                    // RemoveEmptyEntries makes "notes." yield "notes", and a name with no dot
                    // yields the whole name, such as "Makefile". Both fall to the default icon,
                    // and a null name gives the generic file icon.
                    var parts = file.Name?.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                    return GetFileIcon(parts?.LastOrDefault());
                }

                return "";

            }



            ImageSource GetFileIcon(string ext)
            {

                if (ext.IsNullOrEmpty())
                {
                    return GetIcon(Icons.File, Color.Gray);
                }
                // Matching is case-sensitive, so "PNG" or "Jpg" falls to the default icon.
                switch (ext)
                {
                    case "html":
                    case "htm":
                    case "js":
                    case "py":
                    case "cs":
                        return GetIcon(Icons.Coding, Color.Gray);

                    case "pem":
                    case "key":
                    case "pfx":
                    case "crt":
                        return GetIcon(Icons.Certificate, Color.Gray);

                    case "png":
                    case "jpg":
                    case "gif":
                    case "jpeg":
                        return GetIcon(Icons.Picture, Color.Gray);

                    case "mp3":
                        return GetIcon(Icons.Music, Color.Gray);

                    case "mp4":
                    case "avi":
                        return GetIcon(Icons.Video, Color.Gray);

                    case "yml":
                        return GetIcon(Icons.Yaml, Color.Gray);

                    case "zip":
                        return GetIcon(Icons.Zip, Color.Gray);

                    case "sh":
                        return GetIcon(Icons.Sh, Color.Gray);


                    default:
                        return GetIcon(Icons.File, Color.Gray);
                }

            }


            ImageSource GetIcon(string glyph, Color color)
            {
                // Glyphs come from the docker_client.ttf font family at size 24.
                return new FontImageSource { Glyph = glyph, Size = 24, FontFamily = "docker_client.ttf", Color = color };
            }

            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                return string.Empty;
            }


        }
}
