/*
 * Turns a ConnectionModel passed on navigation into a QR payload and a readable summary. The
 * payload is the model's full JSON, which QrScanPageViewModel parses back into a ConnectionModel.
 */
using System.Threading.Tasks;
using DockerClient.Core.Models;
using Newtonsoft.Json;
using Xam.UI.Core.Interfaces;

namespace DockerClient.Core.ViewModels.Devices
{
    public class QrExportPageViewModel : BaseViewModel
    {
        private string qrCode;
        private string connectionText;

        /// <summary>
        /// Gets or sets the value of qr code
        /// </summary>
        public string QrCode
        {
            get => qrCode;
            set => SetProperty(ref qrCode, value);
        }
        /// <summary>
        /// Gets or sets the value of qr connection text
        /// </summary>
        public string ConnectionText
        {
            get => connectionText;
            set => SetProperty(ref connectionText, value);
        }

        public QrExportPageViewModel()
        {
        }

        public override void OnPagePushing(params object[] parameters)
        {
            // Expects the first parameter to be a ConnectionModel; anything else makes connection
            // null, and the summary line then throws.
            var connection = parameters[0] as ConnectionModel;
            QrCode = JsonConvert.SerializeObject(connection);
            ConnectionText = $"Name: {connection.ConnectionName}, host: {connection.Host}, port: {connection.Port}, user: {connection.UserName}";
        }

        public override Task LoadDataAsync()
        {
            return base.LoadDataAsync();
        }

        /// <summary>
        /// The page has no selectable actions.
        /// </summary>
        public override Task SelectMethod(string param)
        {
            return Task.CompletedTask;
        }
    }
}
