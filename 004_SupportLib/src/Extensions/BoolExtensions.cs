/*
 * Turns nullable bools and strings into plain bools, falling back to false for null or unparsable
 * input.
 */
namespace SupportLib.Extensions
{
    public static class BoolExtensions
    {
        public static bool ToBool(this bool? input)
        {
            return input ?? false;
        }

        public static bool ToBool(this string str)
        {
            bool.TryParse(str, out bool value);
            return value;
        }
    }
}
