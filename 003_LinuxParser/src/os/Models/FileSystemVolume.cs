/*
 * One mounted volume. Sizes are kept as numbers, the Mb properties format them through FileSize on
 * each read, and UsedPercent stays text.
 */
using SupportLib.Extensions;

namespace LinuxParser.os.Models
{
    public class FileSystemVolume
    {
        public string FileSystem { get; set; }
        public long Size { get; set; }
        public string SizeMb => Size.FileSize();
        public string UsedMb => Used.FileSize();
        public string AvailableMb => Available.FileSize();
        public long Used { get; set; }
        public long Available { get; set; }
        public string UsedPercent { get; set; }
        public string MountedOn { get; set; }
    }
}
