/*
 * Contract for user-facing dialogs: alerts with one, two or many buttons, and a text prompt with
 * an optional length limit, keyboard and initial value. It also covers toasts and snack bars, by
 * plain arguments or by the toolkit's option types, and a titled list of Item values whose choice
 * goes to a callback.
 */
using System;
using System.Threading.Tasks;
using SupportLib.Models;
using Xamarin.CommunityToolkit.UI.Views.Options;
using Xamarin.Forms;

namespace Xam.UI.Services.Interfaces
{
    public interface IDialogService
    {
        Task ShowAlertAsync(string title, string message, string cancel = "OK");
        Task<bool> ShowAlertAsync(string title, string message, string cancelLabel, string okLabel);

        Task<string> ShowAlertAsync(string title, string cancel, string destruction, params string[] buttons);

        Task<string> PromtAsync(string title, string message,
            string accept = "OK",
            string cancel = "Cancel",
            string placeholder = null,
            int maxLength = -1,
            Keyboard keyboard = null,
            string initialValue = "");

        Task Toast(string message, int durationMilliseconds = 3000);

        Task Toast(ToastOptions toastOptions);

        Task<bool> SnackBar(string message, string actionButtonText, Func<Task> action, TimeSpan? duration);

        Task<bool> SnackBar(SnackBarOptions snackBarOptions);

        void Toast(string message);

        Task SelectList(string title, string cancel, string destructor, Action<Item> action, params Item[] alerts);
    }
}
