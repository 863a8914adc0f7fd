// Stand-in for the Xamarin.CommunityToolkit package (not served here): there is no screen for
// toasts, so they are written to the console ("[toast] text") and the last few kept here for the
// phone console and tests to read.
using System;
using System.Collections.Generic;

namespace Xamarin.CommunityToolkit.Helpers
{
    public static class ShownMessages
    {
        private const int Keep = 10;
        private static readonly List<string> recent = new List<string>();

        /// <summary>The last few toast and snack bar texts, oldest first.</summary>
        public static IReadOnlyList<string> Recent
        {
            get
            {
                lock (recent)
                {
                    return recent.ToArray();
                }
            }
        }

        internal static void Show(string kind, string text)
        {
            lock (recent)
            {
                recent.Add(text);
                if (recent.Count > Keep)
                {
                    recent.RemoveAt(0);
                }
            }
            Console.WriteLine("[" + kind + "] " + text);
        }
    }
}
