/*
 * Page that forwards barcodes detected by its camera view to the view model's scan handler, which
 * receives the result asynchronously.
 */
using DockerClient.Core.ViewModels.Devices;
using Xam.UI;
using Xamarin.Forms.Xaml;

namespace DockerClient.Mobile.Views.Pages.Devices
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QrScanPage : BasePage<QrScanPageViewModel>
    {
        public QrScanPage()
        {
            InitializeComponent();
        }

        private async void CameraView_OnDetected(object sender, GoogleVisionBarCodeScanner.OnDetectedEventArg e)
        {
            // Only the first barcode of each detection is passed on; any others read at the same
            // time are ignored.
            await ViewModel.ScanResultAsync(e.BarcodeResults[0]);
        }
    }
}
