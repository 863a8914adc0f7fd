/*
 * Reads a public property by name through reflection. A null object, a missing property or a value
 * that cannot be cast to T gives default(T).
 */
using System;

namespace SupportLib.Extensions
{
    public static class TypeExtension
    {
        public static T GetValueByProperty<T>(this object data, string propertyName)
        {
            try
            {
                return (T)data.GetType().GetProperty(propertyName).GetValue(data);
            }
            catch (Exception)
            {
                return default(T);
            }
        }
    }
}
