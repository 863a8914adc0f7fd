/*
 * RAM figures in bytes from free. FreeActual is Total minus Used, so 8 GiB total and 3 GiB used
 * give 5 GiB even when Free shows 1 GiB.
 */
using System;
using SupportLib.Extensions;

namespace LinuxParser.os.Models
{
    public class Memory
    {
        public long Total { get; set; }
        public long Used { get; set; }
        public long Free { get; set; }
        public long FreeActual => Total - Used;
        public string FreeActualHuman => FreeActual.FileSize();
        public string FreeHuman => Free.FileSize();
        public string UsedHuman => Used.FileSize();
        public string TotalHuman => Total.FileSize();
    }
}
