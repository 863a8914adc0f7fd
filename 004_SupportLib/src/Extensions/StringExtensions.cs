/*
 * String helpers for casing, parsing, hashing, tag extraction and masking. Several of them treat
 * null or empty input quietly and return the input, an empty string, zero or a fallback value
 * instead of throwing. ToLong and ToInt build on Reg, which joins all regex matches into one
 * string before parsing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace SupportLib.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// The rest of the string is lowercased as well, so "hELLO" becomes "Hello".
        /// </summary>
        public static string FirstUpper(this string str)
        {
            if (str.IsNull())
                return str;

            var lowerCase = str.ToLower();

            return lowerCase.Substring(0, 1).ToUpper() + (lowerCase.Length > 1 ? lowerCase.Substring(1) : "");
        }

        /// <summary>
        /// TextInfo.ToTitleCase leaves words written in all capitals unchanged: "HELLO world"
        /// becomes "HELLO World".
        /// </summary>
        public static string ToTitleCase(this string text)
        {
            if (text.IsNull())
                return text;

            var cultureInfo = CultureInfo.InvariantCulture;
            var textInfo = cultureInfo.TextInfo;

            return textInfo.ToTitleCase(text);
        }

        /// <summary>
        /// Also true for the empty string, so callers hand "" back unchanged.
        /// </summary>
        public static bool IsNull(this string str)
        {
            return string.IsNullOrEmpty(str);
        }

        /// <summary>
        /// Gives the same hash for the same characters in every process. Characters at even indexes
        /// feed hash1 and those at odd indexes feed hash2, then the two values are mixed. The int
        /// arithmetic wraps silently.
        /// </summary>
        public static int GetCode(this string str)
        {
            var hash1 = (5381 << 16) + 5381;
            var hash2 = hash1;

            for (var i = 0; i < str.Length; i += 2)
            {
                hash1 = ((hash1 << 5) + hash1) ^ str[i];

                if (i == str.Length - 1)
                    break;

                hash2 = ((hash2 << 5) + hash2) ^ str[i + 1];
            }

            return hash1 + (hash2 * 1566083941);
        }

        public static string Reg(this string input, string pattern)
        {
            var matches = Regex.Matches(input, pattern);
            var stringBuilder = new StringBuilder();

            foreach (Match item in matches)
            {
                stringBuilder.Append(item.Value);
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Digit runs are joined before parsing, so "a1-b23" gives 123 and any sign is lost. Too
        /// many digits make TryParse fail, which gives 0.
        /// </summary>
        public static long ToLong(this string input)
        {
            if (input == null)
                return 0;

            long.TryParse(input.Reg("[0-9]+"), out var result);
            return result;
        }

        public static int ToInt(this string input, bool NegativeNumbers = false)
        {
            if (input == null)
                return 0;

            // With NegativeNumbers each match may carry a minus, but the matches are still joined.
            // So "-12" gives -12, while "1-2" stays "1-2", fails to parse and gives 0.
            int.TryParse(input.Reg(NegativeNumbers ? "-?[0-9]+" : "[0-9]+"), out var result);
            return result;
        }

        public static DateTime ToDateTime(this string input, string culture = null)
        {
            try
            {
                // Any failure, including null input or an unknown culture name, falls back to the
                // current local time.
                return culture == null ? DateTime.Parse(input) : DateTime.Parse(input, new CultureInfo(culture));
            }
            catch (Exception)
            {
                return DateTime.Now;
            }
        }

        public static double ToDouble(this string value, double defaultValue = 0)
        {
            // The first culture that accepts the string wins, so the current culture decides how
            // separators are read before en-US and then invariant are tried. Null or unparsable
            // input gives defaultValue.
            var success = double.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out var result)
                          || double.TryParse(value, NumberStyles.Any, CultureInfo.GetCultureInfo("en-US"), out result)
                          || double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out result);

            return success ? result : defaultValue;
        }

        public static string ToSnakeCase(this string input)
        {
            if (string.IsNullOrEmpty(input))
                return input;

            var startUnderscores = Regex.Match(input, @"^_+");
            // An underscore goes only between a lowercase letter or digit and an uppercase letter.
            // "_MyValue2X" gives "_my_value2_x", while "HTTPServer" gives "httpserver".
            return startUnderscores + Regex.Replace(input.TrimStart('_'), @"([a-z0-9])([A-Z])", "$1_$2").ToLower();
        }

        public static string SearchLine(this string text, string q)
        {
            // Splits only on Environment.NewLine and returns the first line containing q
            // (case-sensitive), or "" when no line does.
            var split = text.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

            foreach (var item in split)
            {
                if (item.Contains(q))
                    return item;
            }

            return "";
        }

        public static string CopyFirstLength(this string input, int length, bool addDots = false)
        {
            // The dots are added on top of length: ("abcdef", 3, true) gives "abc...".
            if (length >= input?.Length)
                return input;

            if (!addDots)
                return input.Substring(0, length);

            return input.Substring(0, length) + "...";
        }


        public static string GetTag(this string input, string startTag, string endTag, bool withTag = false)
        {
            // Only the first start tag counts. For "<a>x</a>" with "<a>" and "</a>" the result is
            // "x", or "<a>x</a>" when withTag is set.
            var startTagIndex = input.IndexOf(startTag);
            // the end tag is looked for after the start tag, not before it
            var endTagIndex = startTagIndex == -1 ? -1 : input.IndexOf(endTag, startTagIndex + startTag.Length);

            if (startTagIndex == -1 || endTagIndex == -1)
                return "";

            var length = 0;

            if (withTag)
            {
                length = endTagIndex - startTagIndex + endTag.Length;
            }
            else
            {
                startTagIndex += startTag.Length;
                length = endTagIndex - startTagIndex;
            }

            try
            {
                return input.Substring(startTagIndex, length);
            }
            catch (Exception)
            {
                return "";
            }
        }

        public static List<string> GetTagList(this string input, string startTag, string endTag, bool withTag = false)
        {
            List<string> tags = new List<string>();

            // Each new search starts just past the previous start tag, not past its end tag, so
            // matches can overlap. "[a][b]" gives "a" and "b", but "[a[b]]" gives "a[b" and "b".
            for (int index = input.IndexOf(startTag, 0); index > -1; index = input.IndexOf(startTag, Math.Min(index + startTag.Length, input.Length)))
            {
                var endTagIndex = input.IndexOf(endTag, index + startTag.Length);
                // a start tag with no end tag after it ends the list
                if (endTagIndex == -1)
                    break;

                var length = 0;

                if (withTag)
                {
                    length = endTagIndex - index + endTag.Length;
                }
                else
                {
                    index += startTag.Length;
                    length = endTagIndex - index;
                }

                tags.Add(input.Substring(index, length));
            }

            return tags;
        }


        /// <summary>
        /// Each 'x' in the mask takes the next character of text, and every other mask character is
        /// copied as is. "12345" with "(xx) xxx" gives "(12) 345", and extra text is dropped. "12"
        /// gives "(12) ", because literals up to the next unfilled placeholder are still written.
        /// </summary>
        public static string Mask(this string text, string mask)
        {
            if (text.IsNull())
                return "";

            int index = 0;
            var result = new StringBuilder();

            foreach (var m in mask)
            {
                // a text shorter than the mask's placeholders ends the result
                if (m == 'x' && index >= text.Length)
                    break;
                if (m == 'x')
                    result.Append(text[index++]);
                else
                    result.Append(m);
            }

            return result.ToString();
        }
    }
}
