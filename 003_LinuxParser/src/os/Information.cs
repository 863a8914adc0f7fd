/*
 * Gathers host facts by running lsb_release, free, df and uptime through the executor and parsing
 * their output with InformationParser. Single methods each run one command, while TotalInfo joins
 * all four into one execution and splits the combined output back apart. DiskInfo and Uptime are
 * derived from other results, not from a command of their own.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using LinuxParser.os.Models;
using LinuxParser.os.Parsers;

namespace LinuxParser.os
{
    public class Information
    {
        private readonly ICommandExecutor _executor;
        private readonly InformationParser _parser;

        public Information(ICommandExecutor executor)
        {
            _executor = executor;
            _parser = new InformationParser();
        }

        public string Distributive()
        {
            var result = _executor.Execute("lsb_release -d");

            return  _parser.Distributive(result);

        }

        public Memory RamMemory()
        {
                var res = _executor.Execute("free");
                return _parser.RamMemory(res);  
        }

        public IEnumerable<FileSystemVolume> FileSystemVolumes()
        {
            var res = _executor.Execute("df -h -k");
            return _parser.FileSystemVolumes(res);
        }

        public DateTime Started()
        {
            var res = _executor.Execute("uptime -s");
            return _parser.Started(res);
        }

        public string Uptime
        {
            get
            {
                // Each read runs uptime -s again, since Started is called on every get.
                return _parser.UpTime(Started());
            }
        }

        public DiskInfo DiskInfo()
        {
            var volumes = FileSystemVolumes();
            return _parser.DiskInfo(volumes);
        }

        public TotalInfo TotalInfo()
        {
            var multipleCommand = new MultipleCommand();
            
            // InformationParser.Total reads the output pieces by position 0 to 3, so this order
            // must match it.
            var command = multipleCommand.CombineCommands(new string[]{
                "lsb_release -d",
                    "free",
                    "df -h -k",
                    "uptime -s"
            });


            var res = _executor.Execute(command);
            var info = _parser.Total(res);
            // Total leaves DiskInfo and Uptime unset; they are filled here from the parsed volumes
            // and start time.
            info.DiskInfo = _parser.DiskInfo(info.Volumes);
            info.Uptime = _parser.UpTime(info.Started);
            return info;
        }

    }
}
