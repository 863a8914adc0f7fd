/*
 * Image metadata; LastTagTime is parsed as a DateTimeOffset, so its offset is kept.
 */
using System;

namespace LinuxParser.Dockers.Models
{
    public class Metadata
    {
        public DateTimeOffset LastTagTime { get; set; }
    }
}
