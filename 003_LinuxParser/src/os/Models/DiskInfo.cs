using SupportLib.Extensions;

namespace LinuxParser.os.Models
{
    public class DiskInfo
    {
        public long Size { get; set; }
        public long Used { get; set; }
        public long Avalible { get; set; }
        public string AvalibleHuman => Avalible.FileSize();
        public string UsedHuman => Used.FileSize();
        public string SizeHuman => Size.FileSize();
    }
}
