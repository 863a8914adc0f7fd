namespace DockerClient.Core.Extensions
{
    /// <summary>
    /// Checks of plain field values: each gives the message and counts the failure, or gives null.
    /// </summary>
    public static class ValidationExtensions
    {
        public static string NullOrEmpty(this string value, ref int count, string message)
        {
            if (!string.IsNullOrEmpty(value))
                return null;

            count++;
            return message;
        }

        public static string IsZero(this int value, ref int count, string message)
        {
            if (value != 0)
                return null;

            count++;
            return message;
        }
    }
}
