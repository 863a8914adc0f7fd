/*
 * Reads Description attributes of enum values for display, lists an enum's values with those
 * texts, and parses strings into enums without throwing. GetEnumSelectList calls GetDescription on
 * each value, so an entry shows its Description text when one is present and its name otherwise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace SupportLib.Extensions
{
    public static class EnumExtensions
    {
        //Returns the description of an enum, using the Description attribute.
        //If no such attribute is present, returns the entries name.
        public static string GetDescription(this Enum GenericEnum)
        {
            var genericEnumType = GenericEnum.GetType();
            // ToString gives the member name; for combined flags or undefined numbers it gives
            // text that matches no member, so that text is returned unchanged.
            var memberInfo = genericEnumType.GetMember(GenericEnum.ToString());
            if ((memberInfo != null && memberInfo.Length > 0))
            {
                var _Attribs = memberInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                if ((_Attribs != null && _Attribs.Count() > 0))
                {
                    return ((DescriptionAttribute)_Attribs.ElementAt(0)).Description;
                }
            }
            return GenericEnum.ToString();
        }

        //Generates a list<string,int> out of the enum, which can get fed to DropDownListFor.
        public static IEnumerable<EnumClass<T>> GetEnumSelectList<T>(int selected) where T : System.Enum
        {
            List<EnumClass<T>> _List = new List<EnumClass<T>>();
            // Enum.GetValues orders entries by underlying value, not by declaration order.
            var enumList = Enum.GetValues(typeof(T)).Cast<T>();

            int val = 0;

            foreach (var entry in enumList)
            {
                _List.Add(new EnumClass<T>()
                {
                    Enum = entry,
                    Description = entry.GetDescription()
                });
                val++;
            }

            return _List;
        }

        /// <summary>
        /// One entry of the select list: the value together with its display text.
        /// </summary>
        public class EnumClass<T>
        {
            public T Enum { get; set; }
            public string Description { get; set; }
        }

        public static T ToEnum<T>(this string input)
        {
            try
            {
                // Enum.Parse is case-sensitive here and also accepts numeric strings; null,
                // unknown names or a non-enum T throw and end in default(T).
                return (T)Enum.Parse(typeof(T), input);
            }
            catch (Exception)
            {
                Console.WriteLine($"Unable parse string {input} to {typeof(T)} enum");
                return default(T);
            }
        }
    }

}
