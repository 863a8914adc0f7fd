/*
 * Sums of size, used and available bytes over non-overlay volumes, filled by
 * InformationParser.DiskInfo, plus text forms from FileSize.
 */
using SupportLib.Extensions;

namespace LinuxParser.os.Models
{
    public class DiskInfo
    {
        public long Size { get; set; }
        public long Used { get; set; }
        public long Available { get; set; }
        public string AvailableHuman => Available.FileSize();
        public string UsedHuman => Used.FileSize();
        public string SizeHuman => Size.FileSize();
    }
}
