/*
 * Parses the plain-text output of lsb_release, free, df and uptime into models, mostly falling
 * back to empty or default values instead of throwing. Total splits the combined output of
 * Information.TotalInfo at the --line-- markers and hands each piece to the matching
 * single-command parser. Each of those parsers copes with the extra newlines the markers leave
 * behind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LinuxParser.os.Models;
using SupportLib.Extensions;

namespace LinuxParser.os.Parsers
{
    public class InformationParser
    {
        public string Distributive(string text)
        {
            if(text.IsNull())
                return string.Empty;

            // "Description:\t<name>" becomes "<name>"; the trim removes the tab and the trailing
            // newline.
            return text.Replace("Description:", "").Trim();
        }

        public DateTime Started(string text)
        {
            try
            {
                return DateTime.Parse(text);
            }
            catch (Exception e)
            {
                // An unparsable start time falls back to the present, which makes UpTime report 0
                // days 0:0:0.
                return DateTime.Now;
            }
        }

        public string UpTime(DateTime date)
        {
            var diff = DateTime.Now - date;

            // Fields are not zero-padded: 1 day, 2 h, 3 min and 4 s give "1 days 2:3:4".
            return $"{diff.Days} days {diff.Hours}:{diff.Minutes}:{diff.Seconds}";
        }

        public Memory RamMemory(string text)
        {
            try
            {
                // After empty lines are dropped, the second line is the Mem: row; its columns 1 to
                // 3 are total, used and free in KiB, so 2000 becomes 2048000 bytes.
                var memory = text.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] {" "}, StringSplitOptions.RemoveEmptyEntries);

                return new Memory()
                {
                    Total = memory[1].ToLong() * 1024,
                    Used = memory[2].ToLong() * 1024,
                    Free = memory[3].ToLong() * 1024
                };
            }
            catch (Exception e)
            {
                // A missing row or column throws inside the try and gives a Memory whose values
                // are all zero.
                return new Memory();
            }
        }

        public IEnumerable<FileSystemVolume> FileSystemVolumes(string text)
        {
            var list = new List<FileSystemVolume>();
            try
            {
                var kb = 1024;
                var lines = text.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                // Starts past the header row; each row's size, used and available columns are read
                // as counts of 1024-byte blocks.
                for (var i = 1; i < lines.Length; i++)
                {
                    var columns = lines[i].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    // a row short of columns is left out, not the rows after it
                    if (columns.Length < 6)
                        continue;
                    list.Add(new FileSystemVolume()
                    {
                        FileSystem = columns[0],
                        Size = columns[1].ToLong() * kb,
                        Used = columns[2].ToLong() * kb,
                        Available = columns[3].ToLong() * kb,
                        UsedPercent = columns[4],
                        MountedOn = columns[5]

                    });
                }

                return list;
            }
            catch (Exception e)
            {
                return list;
            }
        }

        public DiskInfo DiskInfo(IEnumerable<FileSystemVolume> list)
        {
            var diskInfo = new DiskInfo();
            foreach (var row in list)
            {
                // Overlay mounts are left out of the sums: rows of 100 and 50 bytes plus an
                // overlay row of 30 give Size 150.
                if (row.FileSystem != "overlay")
                {
                    diskInfo.Available += row.Available;
                    diskInfo.Size += row.Size;
                    diskInfo.Used += row.Used;
                }
            }
            
            return diskInfo;
        }


        public TotalInfo Total(string text)
        {
            var multipleCommand = new MultipleCommand();
            // Pieces 0 to 3 hold the outputs of lsb_release, free, df and uptime, in the order
            // Information.TotalInfo combines them.
            var queue = multipleCommand.ResultToLines(text).ToArray();
            
           return new TotalInfo()
            {
                Distributive = Distributive(queue[0]),
                Memory = RamMemory(queue[1]),
                Volumes = FileSystemVolumes(queue[2]),
                Started = Started(queue[3])
            };
        }
    }
}
