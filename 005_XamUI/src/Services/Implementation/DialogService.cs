/*
 * Wraps alert, action-sheet, prompt, toast and snackbar calls on the current main page, running
 * each on the main thread so callers can use them from background work. A separate synchronous
 * Toast goes through UserDialogs instead. SelectList maps an action-sheet choice back to the item
 * whose title matches.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Xam.UI.Services.Interfaces;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.UI.Views.Options;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Xam.UI.Services.Implementation
{
    public class DialogService : IDialogService
    {

        public Task ShowAlertAsync(string title, string message, string cancel = "OK")
            => MainThread.InvokeOnMainThreadAsync(()
                => Application.Current.MainPage.DisplayAlert(title, message, cancel));

        /// <summary>
        /// The platform call takes accept before cancel, so okLabel becomes the accept button, and
        /// the result is true when it is pressed.
        /// </summary>
        public Task<bool> ShowAlertAsync(string title, string message, string cancelLabel, string okLabel)
            => MainThread.InvokeOnMainThreadAsync(()
                => Application.Current.MainPage.DisplayAlert(title, message, okLabel, cancelLabel));

        /// <summary>
        /// Returns the text of the chosen button.
        /// </summary>
        public Task<string> ShowAlertAsync(string title, string cancel, string destruction, params string[] buttons)
            => MainThread.InvokeOnMainThreadAsync(()
                => Application.Current.MainPage.DisplayActionSheet(title, cancel, destruction, buttons));

        /// <summary>
        /// A maxLength of -1 leaves input length unlimited. The result is the entered text, or null
        /// when the prompt is cancelled.
        /// </summary>
        public Task<string> PromtAsync(
            string title,
            string message,
            string accept = "OK",
            string cancel = "Cancel",
            string placeholder = null,
            int maxLength = -1,
            Keyboard keyboard = null,
            string initialValue = "")
            => MainThread.InvokeOnMainThreadAsync(() =>
                Application.Current.MainPage.DisplayPromptAsync(title, message, accept, cancel, placeholder, maxLength, keyboard, initialValue)
                );

        public Task Toast(string message, int durationMilliseconds = 3_000)
            => MainThread.InvokeOnMainThreadAsync(()
                => Application.Current.MainPage.DisplayToastAsync(message, durationMilliseconds));

        public Task Toast(ToastOptions toastOptions)
            => MainThread.InvokeOnMainThreadAsync(()
                => Application.Current.MainPage.DisplayToastAsync(toastOptions));

        public Task<bool> SnackBar(string message, string actionButtonText, Func<Task> action, TimeSpan? duration)
            => MainThread.InvokeOnMainThreadAsync(()
                => Application.Current.MainPage.DisplaySnackBarAsync(message, actionButtonText, action, duration));


        public Task<bool> SnackBar(SnackBarOptions snackBarOptions)
            => MainThread.InvokeOnMainThreadAsync(()
                => Application.Current.MainPage.DisplaySnackBarAsync(snackBarOptions));

        /// <summary>
        /// Unlike the awaited overloads, this one does not switch to the main thread. It shows a
        /// three-second toast at the bottom through Acr.UserDialogs.
        /// </summary>
        public void Toast(string message)
        {
            var toast = new ToastConfig(message);
            toast.SetDuration(3000);
            toast.SetPosition(ToastPosition.Bottom);

            UserDialogs.Instance.Toast(toast);
        }

        public async Task SelectList(string title, string cancel, string destructor, Action<SupportLib.Models.Item> action, params SupportLib.Models.Item[] alerts)
        {
            // Titles become button labels, and the returned label is matched back by title.
            // Duplicate titles therefore resolve to the first such item, and cancel or destruction
            // reach the action only if an item has that same title.
            var result = await ShowAlertAsync(title, cancel, destructor, alerts.Select(s => s.Title).ToArray());
            var element = alerts.FirstOrDefault(w => w.Title == result);
            if (element != null)
                action?.Invoke(element);

        }
    }
}
