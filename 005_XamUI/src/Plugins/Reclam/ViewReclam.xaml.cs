/*
 * Shows a banner that loads when its host calls OnAppearing. It fetches the banner, fills the
 * title and description or replaces both with the image, and makes itself visible; after three
 * seconds it reports an impression. Tapping opens the banner link and reports a click.
 * OnDisappearing cancels the shared token source, and the next OnAppearing replaces it.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Xam.UI.Plugins.Reclam
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewReclam : ContentView
    {
        ReclamModel ReclamModel;
        ReclamModule ReclamModule;

        public async Task OnAppearing()
        {
            // requests cancelled when the view disappeared are not to cancel the new ones
            if (cts.IsCancellationRequested)
                cts = new System.Threading.CancellationTokenSource();
            ReclamModule = new ReclamModule();
            ReclamModel = await ReclamModule.GetReclam(cts);
            if (ReclamModel != null)
            {
                title.Text = ReclamModel.Title;
                Description = ReclamModel.Description;

                IsVisible = true;
                Image = ReclamModel.Image;
                await Task.Delay(3000);
                await ReclamModule.ShowReclam(ReclamModel.Id, false, cts);
            }

        }
         /// <summary>
         /// Write-only; setting bytes hides both text labels and shows the image, while null leaves
         /// the view unchanged.
         /// </summary>
         public byte[] Image
        {
            set
            {
                if (value != null)
                {
                    image.Source = ImageSource.FromStream(() =>
                    {
                        return new MemoryStream(value);
                    });
                    title.IsVisible = false;
                    description.IsVisible = false;

                    var display = DeviceDisplay.MainDisplayInfo;
                    // Converts pixels to device-independent units, so a 2160-pixel display at
                    // density 3 gives 720 and gets the 75-unit height.
                    var width = (int)(display.Width / display.Density);

                    if (width > 700)
                    {
                        image.HeightRequest = 75;
                    }
                }
            }

        }
        public string Description
        {
            set
            {
                // Only ever shows the label; an empty value clears the text but does not hide it.
                if (!String.IsNullOrEmpty(value))
                    description.IsVisible = true;
                description.Text = value;

            }

        }
        public System.Threading.CancellationTokenSource cts = new System.Threading.CancellationTokenSource();
        public ViewReclam()
        {
            InitializeComponent();

        }

        public void OnDisappearing()
        {
            cts.Cancel();
        }

        private async void Click(object sender, EventArgs e)
        {
            if (ReclamModel == null)
            {
                return;
            }
            // The click is reported only after the browser open call completes.
            await Browser.OpenAsync(ReclamModel.Url, BrowserLaunchMode.SystemPreferred);
            await ReclamModule.ShowReclam(ReclamModel.Id, true, cts);

        }
    }
}
