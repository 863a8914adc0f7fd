/*
 * Backs the detail screen for one saved connection. It takes a ConnectionModel when the page is
 * pushed, loads a summary of the remote machine through the injected command executor, and routes
 * button keys to other pages. OnPagePushing has to run before SelectMethod, because the sftp and
 * docker routes forward Model, which stays null until a ConnectionModel arrives. LoadDataAsync
 * gathers the information on a worker thread and sets MainState to Success, or to Error with the
 * exception message.
 */
using System;
using System.Threading.Tasks;
using DockerClient.Core.Enums;
using DockerClient.Core.Models;
using LinuxParser;
using LinuxParser.os;
using LinuxParser.os.Models;
using SupportLib.Enums;

namespace DockerClient.Core.ViewModels.Devices
{
    public class DeviceDetailPageViewModel : BaseViewModel
    {
        private bool isFreeVersion;
        private ICommandExecutor _sshExecute;
        private readonly AppState appState;
        private ConnectionModel model;
        private string commandText;

        public bool IsFreeVersion {
            get {
                return isFreeVersion;
            }
            set {
                SetProperty(ref isFreeVersion, value);
              }
        }
        public TotalInfo DeviceInfo { get; set; }

        public DeviceDetailPageViewModel(ICommandExecutor sshExecute, AppState appState)
        {
            IsEnable = true;
            _sshExecute = sshExecute;
            this.appState = appState;
            // Read once at construction from AppState; nothing in this class refreshes it later.
            IsFreeVersion = !this.appState.IsProVersion;
        }
       
        public ConnectionModel Model {
            get {
                return model;
            }
            set {
                SetProperty(ref model, value);
            }
        }


        public override void OnPagePushing(params object[] parameters)
        {
            // Only the first parameter is read. A null or non-ConnectionModel value leaves Model
            // and Title unchanged, and an empty array throws IndexOutOfRangeException.
            var model = parameters[0] as ConnectionModel;
            if (model != null)
            {
                Model = model;
                OnPropertyChanged(nameof(Model));
                Title = Model.ConnectionName;
                // DeviceEditPageViewModel makes the same MemoryStorage call before it tests a
                // connection.
                MemoryStorage.SetData(Model);
            }
        }
        public override async Task LoadDataAsync()
        {
            try
            {
                // The remote queries block, so they run on a pool thread. An exception thrown
                // inside is rethrown by the await and handled by the catch below, which sets the
                // Error state.
                await Task.Run(() =>
                {
                    Information information = new Information(_sshExecute);
                    DeviceInfo = information.TotalInfo();
                    OnPropertyChanged(nameof(DeviceInfo));
                    MainState = State.Success;
                });
            }
            catch (Exception e)
            {
                Error = e.Message;
                MainState = State.Error;
            }
        }

        public string CommandText {
            get {
                return commandText;
            }
            set {
                SetProperty(ref commandText, value);
            }
        }

        private void sudotest()
        {
        }

        public void Info()
        {
            _sshExecute.Execute("echo test");
        }
        /// <summary>
        /// Unknown keys fall through to default and do nothing. Only the sftp and docker routes
        /// pass Model to the next page.
        /// </summary>
        public override async Task SelectMethod(string param)
        {
            switch (param)
            {
                case "execute_command":
                    await _navigationService.Push(PageEnum.ExecuteCommandPage);
                    break;
                case "test":
                    sudotest();
                    break;

                case "terminal":
                    await _navigationService.Push(PageEnum.Terminal);
                    break;
                case "sftp":
                    await _navigationService.Push(PageEnum.SFTP, Model);
                    break;
                case "docker":
                    await _navigationService.Push(PageEnum.Docker, Model);
                    break;
                case "users":
                    await _navigationService.Push(PageEnum.Users);
                    break;

                default:
                    break;

            }
        }
    }
}
