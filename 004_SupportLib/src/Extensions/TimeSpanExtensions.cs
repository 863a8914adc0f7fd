using System;

namespace SupportLib.Extensions
{
    public static class TimeSpanExtensions
    {
        public static TimeSpan ToUtc(TimeSpan localTimespan)
        {
            var fixedUtc = new DateTime().Add(localTimespan);
            var returnTime = fixedUtc.ToUniversalTime();
            return returnTime.TimeOfDay;
        }

        public static TimeSpan ToLocal(TimeSpan utcTimespan)
        {
            var fixedUtc = new DateTime().Add(utcTimespan);
            var returnTime = fixedUtc.ToLocalTime();
            return returnTime.TimeOfDay;
        }
    }
}
