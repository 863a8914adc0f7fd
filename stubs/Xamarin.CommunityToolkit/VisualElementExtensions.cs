// Stand-in for the Xamarin.CommunityToolkit package (not served here): DisplayToastAsync and
// DisplaySnackBarAsync write the message to the console and to ShownMessages. A snack bar's
// action is never tapped here, so it reports false.
using System;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.CommunityToolkit.UI.Views.Options;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Extensions
{
    public static class VisualElementExtensions
    {
        public static Task DisplayToastAsync(this VisualElement visualElement, string message, int durationMilliseconds = 3000)
        {
            ShownMessages.Show("toast", message);
            return Task.CompletedTask;
        }

        public static Task DisplayToastAsync(this VisualElement visualElement, ToastOptions toastOptions)
        {
            ShownMessages.Show("toast", toastOptions?.MessageOptions?.Message);
            return Task.CompletedTask;
        }

        public static Task<bool> DisplaySnackBarAsync(this VisualElement visualElement, string message, string actionButtonText, Func<Task> action, TimeSpan? duration = null)
        {
            ShownMessages.Show("snackbar", message + " [" + actionButtonText + "]");
            return Task.FromResult(false);
        }

        public static Task<bool> DisplaySnackBarAsync(this VisualElement visualElement, SnackBarOptions snackBarOptions)
        {
            ShownMessages.Show("snackbar", snackBarOptions?.MessageOptions?.Message);
            return Task.FromResult(false);
        }
    }
}
