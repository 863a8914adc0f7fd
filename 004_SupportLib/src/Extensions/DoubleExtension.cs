/*
 * Turns a nullable double into a plain double, using 0 when it has no value.
 */
namespace SupportLib.Extensions
{
    public static class DoubleExtension
    {
        public static double ToDouble(this double? num)
        {
            if (num.HasValue)
                return num.Value;
            else
                return 0;
        }
    }
}
