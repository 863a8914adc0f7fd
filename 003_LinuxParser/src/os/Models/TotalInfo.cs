/*
 * Combined host snapshot: InformationParser.Total fills the first four properties, then
 * Information.TotalInfo sets DiskInfo and Uptime.
 */
using System;
using System.Collections.Generic;

namespace LinuxParser.os.Models
{
    public class TotalInfo
    {
        public string Distributive { get; set; }
        public Memory Memory { get; set; }
        public IEnumerable<FileSystemVolume> Volumes { get; set; }
        public DiskInfo DiskInfo { get; set; }
        public DateTime Started { get; set; }
        public string Uptime { get; set; }
    }
}
