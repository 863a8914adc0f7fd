// Stand-in for the Acr.UserDialogs package (not served here): UserDialogs.Instance shows the loading
// indicator and toasts on the console; IsLoading and RecentToasts are there for the phone to read.
using System;
using System.Collections.Generic;

namespace Acr.UserDialogs
{
    public interface IUserDialogs
    {
        void ShowLoading(string title = null);

        void HideLoading();

        IDisposable Toast(ToastConfig cfg);
    }

    public static class UserDialogs
    {
        public static IUserDialogs Instance { get; } = new ConsoleUserDialogs();

        /// <summary>Whether the loading indicator is shown now.</summary>
        public static bool IsLoading => ((ConsoleUserDialogs)Instance).IsLoading;

        /// <summary>The last few toast messages, oldest first.</summary>
        public static IReadOnlyList<string> RecentToasts => ((ConsoleUserDialogs)Instance).RecentToasts;
    }

    public class ConsoleUserDialogs : IUserDialogs
    {
        private const int Keep = 10;
        private readonly List<string> recent = new List<string>();

        public bool IsLoading { get; private set; }

        public IReadOnlyList<string> RecentToasts
        {
            get
            {
                lock (recent)
                {
                    return recent.ToArray();
                }
            }
        }

        public void ShowLoading(string title = null)
        {
            IsLoading = true;
            Console.WriteLine("[loading] " + (string.IsNullOrEmpty(title) ? "..." : title));
        }

        public void HideLoading()
        {
            IsLoading = false;
            Console.WriteLine("[loading] done");
        }

        public IDisposable Toast(ToastConfig cfg)
        {
            lock (recent)
            {
                recent.Add(cfg.Message);
                if (recent.Count > Keep)
                {
                    recent.RemoveAt(0);
                }
            }
            Console.WriteLine("[toast] " + cfg.Message);
            return new Nothing();
        }

        private sealed class Nothing : IDisposable
        {
            public void Dispose()
            {
            }
        }
    }
}
