/*
 * Small int helpers: an inclusive range check, swapping the leading character, and null-to-zero
 * conversion.
 */
namespace SupportLib.Extensions
{
    public static class IntExtensions
    {
        public static bool IsRange(this int value, int minimum, int maximum)
        {
            return value >= minimum && value <= maximum;
        }

        public static int ReplaceFirst(this int value, int first)
        {
            // Replaces the first character of the text form: 4567 with 9 gives 9567, and -45 with
            // 7 gives 745.
            return int.Parse(first + (value.ToString().Substring(1)));
        }

        public static int ToInt(this int? num)
        {
            if (num.HasValue)
                return num.Value;
            else
                return 0;
        }
    }
}
