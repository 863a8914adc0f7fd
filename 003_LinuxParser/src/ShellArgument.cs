/*
 * Single-quotes a shell argument and rewrites each inner quote, so it's becomes 'it'\''s'.
 */
namespace LinuxParser
{
    internal static class ShellArgument
    {
        public static string Quote(string value)
        {
            return "'" + (value ?? "").Replace("'", "'\\''") + "'";
        }
    }
}
