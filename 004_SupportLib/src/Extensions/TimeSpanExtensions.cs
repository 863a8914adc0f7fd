using System;

namespace SupportLib.Extensions
{
    public static class TimeSpanExtensions
    {
        public static TimeSpan ToUtc(TimeSpan localTimespan)
        {
            // today's date, so that the shift neither runs below the first day nor takes an old offset
            var fixedLocal = DateTime.Today.Add(localTimespan);
            var returnTime = fixedLocal.ToUniversalTime();
            return returnTime.TimeOfDay;
        }

        public static TimeSpan ToLocal(TimeSpan utcTimespan)
        {
            var fixedUtc = DateTime.UtcNow.Date.Add(utcTimespan);
            var returnTime = fixedUtc.ToLocalTime();
            return returnTime.TimeOfDay;
        }
    }
}
