/*
 * Image root filesystem: its type and the list of layer identifiers.
 */
using System;
using System.Collections.Generic;

namespace LinuxParser.Dockers.Models
{
    public class RootFS
    {
        public string Type { get; set; }

        public List<string> Layers { get; set; }
    }
}
