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
                var d = JsonConvert.SerializeObject(item);
                return JsonConvert.DeserializeObject<T>(d);
            }
            catch (Exception)
            {
                return default(T);
            }
        }
    }
}
