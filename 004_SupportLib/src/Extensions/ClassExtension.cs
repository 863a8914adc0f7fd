/*
 * Copies an object through a Newtonsoft.Json round trip, so the copy holds only what the
 * serializer writes and reads back; any failure yields default(T).
 */
using Newtonsoft.Json;
using System;
using System.Timers;

namespace SupportLib.Extensions
{
    public static class ClassExtension
    {
        public static T Clone<T>(this T item)
        {
            try
            {
                var json = JsonConvert.SerializeObject(item);
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (Exception)
            {
                return default(T);
            }
        }
    }
}
