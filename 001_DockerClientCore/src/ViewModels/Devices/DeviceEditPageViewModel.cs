/*
 * Edits a ConnectionModel for a caller that waits on a TaskCompletionSource. OnPagePushing
 * receives the source and the model, and a valid save completes the source with the model before
 * popping the page. Validate checks four required fields, sets the matching error properties and
 * counts failures through a shared ref counter. The same validation gates a connection test, which
 * stores the model in MemoryStorage and runs a plain echo through the executor. A QR scan pushes a
 * scanner page with its own completion source and replaces Model with any non-null result.
 */
using DockerClient.Core.Enums;
using DockerClient.Core.Extensions;
using DockerClient.Core.Models;
using LinuxParser;
using SupportLib.Validate;
using System;
using System.Threading.Tasks;

namespace DockerClient.Core.ViewModels.Devices
{
    public class DeviceEditPageViewModel : BaseViewModel
    {
        private TaskCompletionSource<ConnectionModel> _tcs;
        private readonly ICommandExecutor _commandExecutor;
        private string nameError;
        private string hostError;
        private string portError;
        private string userNameError;

        public ConnectionModel Model { get; set; }

        public DeviceEditPageViewModel(ICommandExecutor commandExecutor)
        {
            IsEnable = true;
            _commandExecutor = commandExecutor;
        }

        public override void OnPagePushing(params object[] parameters)
        {
            // Both parameters must have the expected types. If either cast yields null, neither
            // _tcs nor Model is assigned and the title stays as it was.
            var tcs = parameters[0] as TaskCompletionSource<ConnectionModel>;
            if (tcs != null)
            {
                var model = parameters[1] as ConnectionModel;
                if (model != null)
                {
                    _tcs = tcs;
                    Model = model;
                    // An Id of 0 selects the add-device title; any other Id shows the connection
                    // name.
                    Title = Model.Id == 0 ? DockerClient.Core.Assets.Res.add_device : Model.ConnectionName;
                    OnPropertyChanged(nameof(Model));
                }
            }
           
        }

        public string NameError {
            get {
                return nameError;
            }
            set {
                SetProperty(ref nameError, value);
            }
        }

        public string HostError {
            get {
                return hostError;
            }
            set {
                SetProperty(ref hostError, value);
            }
        }

        public string PortError {
            get {
                return portError;
            }
            set {
                SetProperty(ref portError, value);
            }
        }

        public string UserNameError {
            get {
                return userNameError;
            }
            set {
                SetProperty(ref userNameError, value);
            }
        }

        public override bool Validate()
        {
            // All four checks run whatever earlier ones returned, so every error property is
            // updated in one pass. The method returns true only when no check added to count.
            int count = 0;
            NameError = Model.ConnectionName.NullOrEmpty(ref count, "Field is requerd");
            UserNameError = Model.UserName.NullOrEmpty(ref count, "Field is requerd");
            HostError = Model.Host.NullOrEmpty(ref count, "Field is requerd");
            PortError = Model.Port.IsZero(ref count, "Field is requerd");
            return count == 0;
        }

        public override async Task SelectMethod(string param)
        {
            switch (param)
            {
                case "save":
                    if (!Validate())
                    {
                        break;
                    }
                    // The caller's wait is completed before the page is popped. SetResult throws
                    // if the source was already completed.
                    _tcs.SetResult(Model);
                    await _navigationService.Pop();
                    break;
                case "test_connection":
                    if (!Validate())
                    {
                        break;
                    }
                    MemoryStorage.SetData(Model);
                    await CheckConnection();
                    break;
                case "scan_qr":
                    await ScanQrAsync();
                    break;
                case "share_qr":
                    await _navigationService.Push(PageEnum.QrExportPage, Model);
                    break;
                default:
                    break;
            }
        }

        private async Task ScanQrAsync()
        {
            var tcs = new TaskCompletionSource<ConnectionModel>();
            await _navigationService.Push(PageEnum.QrScanPage, tcs);
            // Suspends until the scanner page completes the source. A null result keeps the
            // current Model.
            var res = await tcs.Task;
            if(res !=null)
            {
                Model = res;
                OnPropertyChanged(nameof(Model));
            }
        }

        private async Task CheckConnection()
        {
            await StartTaskWithLoading(() =>
            {
                _commandExecutor.Execute("echo test");
                ShowSuccess(Assets.Res.connection_to_host_success.Replace("%host%", Model.Host));
            });
        }
    }
}
