/*
 * Model holding three directory paths: merged, upper and work.
 */
namespace LinuxParser.Dockers.Models
{
    public class Data
    {
        public string MergedDir { get; set; }

        public string UpperDir { get; set; }

        public string WorkDir { get; set; }
    }
}
