/*
 * Code-behind page that loads its compiled XAML layout, then sets how the qr barcode view encodes.
 */
using Xam.UI;
using Xamarin.Forms.Xaml;
using ZXing.Common;

namespace DockerClient.Mobile.Views.Pages.Devices
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QrExportPage : BasePage<Core.ViewModels.Devices.QrExportPageViewModel>
    {
        public QrExportPage()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the qr element from XAML; before that
            // call, qr is still null.
            qr.BarcodeOptions = new EncodingOptions { Height = 200, Width = 200, Margin = 0 };
        }
    }
}
