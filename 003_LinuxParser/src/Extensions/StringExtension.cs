/*
 * Helpers for splitting command output into lines and fields, single-quoting values for a POSIX
 * shell, and reading the first element of a JSON array.
 */
using System;
using Newtonsoft.Json;

namespace LinuxParser.Extensions
{
    public static class StringExtension
    {
        

        public static string[] SplitLines(this string res)
        {
            try
            {
                // Splits on this machine's Environment.NewLine and drops empty lines; a null input
                // throws inside the try and yields null instead.
                return res.Split(new[] {Environment.NewLine},StringSplitOptions.RemoveEmptyEntries);
            }
            catch (Exception e)
            {
                return null;
            }
            
            
        }

        public static string[] SplitTabs(this string line)
        {
            return line.Split(new string[] {"::"},StringSplitOptions.None);
        }

        public static string ToShellArgument(this string value)
        {
            if (value == null)
                return "''";
            // Each quote becomes '\'' (close, escaped quote, reopen), so it's turns into
            // 'it'\''s'; null gives ''.
            return "'" + value.Replace("'", "'\\''") + "'";
        }

        public static T ParseJson<T>(this string text)
        {
            try
            {
                // Expects a JSON array and returns its first element; an empty array, a null
                // result or any parse failure gives default(T).
                var result = JsonConvert.DeserializeObject<T[]>(text);
                if (result.Length < 1)
                    return default(T);
                return result[0];
            }
            catch (Exception e)
            {
                return default(T);
            }
        }
    }
 }
