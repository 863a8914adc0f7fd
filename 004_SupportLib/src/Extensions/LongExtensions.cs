/*
 * Long helpers for inclusive range checks, leading-character replacement and readable byte sizes,
 * plus a conversion from Unix seconds held in a double to local time.
 */
using System;

namespace SupportLib.Extensions
{
    public static class LongExtensions
    {
        public static bool IsRange(this long value, long minimum, long maximum)
        {
            return value >= minimum && value <= maximum;
        }

        public static long ReplaceFirst(this long value, int first)
        {
            return long.Parse(first + (value.ToString().Substring(1)));
        }

        public static string FileSize(this long byteCount)
        {
            string[] suf = { "B", "KB", "MB", "GB", "TB", "PB", "EB" };
            // Zero is handled first because its logarithm is negative infinity, which cannot
            // become a suffix index.
            if (byteCount == 0)
                return "0" + suf[0];
            long bytes = Math.Abs(byteCount);
            int place = Convert.ToInt32(Math.Floor(Math.Log(bytes, 1024)));
            // Example: 1536 gives place 1 and 1.5, shown as 1.5 KB with the current culture's
            // decimal separator; the input's sign is applied afterwards.
            double num = Math.Round(bytes / Math.Pow(1024, place), 1);
            return (Math.Sign(byteCount) * num).ToString() + " " + suf[place];
        }

        public static DateTime FromUnixTime(this double unixTime)
        {
            Console.WriteLine(unixTime.ToString());
            var epoch = new DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
            // Seconds are added in UTC, then converted to the machine's local zone.
            epoch = epoch.AddSeconds(unixTime).ToLocalTime();
            return epoch;
        }
    }
}
