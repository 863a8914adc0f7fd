/*
 * Checks a Xamarin.Essentials permission on the main thread, requests it when not granted, and
 * returns the final status.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Xam.UI
{
    public class XamPermission
    {
        public static async Task<PermissionStatus> CheckAndRequestPermission<T>()
            where T : Xamarin.Essentials.Permissions.BasePermission, new()
        {

            return await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                var status = await Xamarin.Essentials.Permissions.CheckStatusAsync<T>();
                // Any status other than Granted, such as Restricted or Unknown, triggers a
                // request.
                if (status != PermissionStatus.Granted)
                {
                    status = await Xamarin.Essentials.Permissions.RequestAsync<T>();
                }
                return status;
            });

        }
        /// <summary>
        /// Same flow, but a Denied result after the request shows an alert whose accept button
        /// opens the app's settings page. The returned status stays Denied either way, so callers
        /// must check again later.
        /// </summary>
        public static async Task<PermissionStatus> CheckAndRequestPermission<T>(string messageTitle, string messageText, string settingsText = "Settings", string closeText = "Close")
            where T : Xamarin.Essentials.Permissions.BasePermission, new()
        {

            return await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                var status = await Xamarin.Essentials.Permissions.CheckStatusAsync<T>();
                if (status != PermissionStatus.Granted)
                {
                    status = await Xamarin.Essentials.Permissions.RequestAsync<T>();
                }
                // Only Denied shows the alert; Restricted and other results return without it.
                if (status == PermissionStatus.Denied)
                {
                    var isSettings = await Application.Current.MainPage.DisplayAlert(messageTitle, messageText, settingsText, closeText);
                    if (isSettings)
                        AppInfo.ShowSettingsUI();
                }
                return status;
            });

        }
    }
}
