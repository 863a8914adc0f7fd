// Stand-in for the Rg.Plugins.Popup package (not served here): the popup stack. Pushing parents
// the page to the application's main page and sends it Appearing, popping sends Disappearing and
// clears its parent, as the package's platform code does; the host shows the top of PopupStack
// over the current page.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Services
{
    public interface IPopupNavigation
    {
        IReadOnlyList<PopupPage> PopupStack { get; }

        Task PushAsync(PopupPage page, bool animate = true);

        Task PopAsync(bool animate = true);
    }

    public static class PopupNavigation
    {
        public static IPopupNavigation Instance { get; } = new PopupNavigationImplementation();

        private sealed class PopupNavigationImplementation : IPopupNavigation
        {
            private readonly List<PopupPage> _stack = new List<PopupPage>();

            public IReadOnlyList<PopupPage> PopupStack => _stack.AsReadOnly();

            public Task PushAsync(PopupPage page, bool animate = true)
            {
                if (page == null)
                {
                    throw new ArgumentNullException(nameof(page));
                }
                if (_stack.Contains(page))
                {
                    throw new InvalidOperationException("The page has been pushed already. Pop or remove the page before to push it again");
                }

                page.Parent = Application.Current?.MainPage;
                _stack.Add(page);
                page.SendAppearing();
                return Task.CompletedTask;
            }

            public Task PopAsync(bool animate = true)
            {
                if (_stack.Count == 0)
                {
                    throw new IndexOutOfRangeException("No Page in PopupStack");
                }

                var page = _stack[_stack.Count - 1];
                _stack.RemoveAt(_stack.Count - 1);
                page.SendDisappearing();
                page.Parent = null;
                return Task.CompletedTask;
            }
        }
    }
}
