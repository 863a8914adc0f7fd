/*
 * Reads a connection from a scanned QR code and hands it back to the page that opened the scanner.
 * The caller passes a TaskCompletionSource on navigation. A valid scan completes that source and
 * closes the page. OnAppearing obtains camera permission before the camera is enabled.
 */
using System;
using System.Threading.Tasks;
using DockerClient.Core.Models;
using Newtonsoft.Json;
using Xam.UI.Services.Interfaces;
using Xamarin.Essentials;
using Xamarin.Essentials.Interfaces;

namespace DockerClient.Core.ViewModels.Devices
{
    public class QrScanPageViewModel : BaseViewModel
    {
        private bool isCameraInit;
        /// <summary>
        /// Set by OnPagePushing; ScanResultAsync needs it set before a scan arrives.
        /// </summary>
        private TaskCompletionSource<ConnectionModel> _tcs;
        private readonly IDialogService _dialogService;
        private readonly IPermissions _permissions;

        public bool IsCameraInit
        {
            get => isCameraInit;
            set => SetProperty(ref isCameraInit, value);
        }

        public QrScanPageViewModel(IDialogService dialogService, IPermissions permissions)
        {
            _dialogService = dialogService;
            _permissions = permissions;
        }

        public async Task ScanResultAsync(GoogleVisionBarCodeScanner.BarcodeResult result)
        {
            try
            {
               var conn = JsonConvert.DeserializeObject<ConnectionModel>(result.DisplayValue);
                // Reset so the scanned connection is saved as a new record instead of overwriting
                // one with the same Id.
                conn.Id = 0;
                _tcs.SetResult(conn);
                await _navigationService.Pop();
            }
            catch (Exception)
            {
                // Invalid JSON or an empty payload lands here; scanning resumes so the user can
                // try another code.
                _dialogService.Toast("Wrong QR code");
                GoogleVisionBarCodeScanner.Methods.SetIsScanning(true);
            }
        }

        public override void OnPagePushing(params object[] parameters)
        {
            _tcs = parameters[0] as TaskCompletionSource<ConnectionModel>;
        }

        public override async void OnAppearing()
        {
            var status = await _permissions.CheckStatusAsync<Permissions.Camera>();
            if (status != PermissionStatus.Granted)
            {
                // Asks only when permission is not already granted; the next check handles a
                // refusal.
                status = await _permissions.RequestAsync<Permissions.Camera>();
            }
            if (status != PermissionStatus.Granted)
            {
                ShowError("Camera permissions not receiver!");
            }
            else
            {
                IsCameraInit = true;
            }
        }

       
    }
}
