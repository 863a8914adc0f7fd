/*
 * Creates or edits a saved registry credential. OnPagePushing copies the pushed RegistryCred into
 * four validated fields and the type selector, and edits stay in those fields until a login
 * succeeds. LoginAsync validates first, then branches on the selected index: index 0 only shows a
 * toast, while other indexes require the pro version and a successful registry login. After that
 * login, the fields are written back and the credential is added when its Id is 0, or updated
 * otherwise. IsRunning brackets the whole attempt.
 */
using System.Threading.Tasks;
using DockerClient.Core.Enums;
using DockerClient.Core.Models;
using DockerClient.Core.Repository;
using LinuxParser.Dockers.Modules;
using SupportLib.Models;
using SupportLib.Validate;
using Xam.UI.Services.Interfaces;

namespace DockerClient.Core.ViewModels.Futures.Docker.Registry
{
    public class RegistryEditPageViewModel:BaseViewModel
    {
        private readonly  DockerRegistry _dockerRegistry;
        private readonly IRepository<RegistryCred> _registryRepository;
        private int selectionIndex;
        private readonly IDialogService _dialogService;
        private readonly AppState _appState;

        public RegistryCred RegistryCred { get; set; }

        public int SelectedIndex {
            get => selectionIndex;
            set
            {
                SetProperty(ref selectionIndex, value);
            }
        }

        /// <summary>
        /// True only for index 0. Validate then skips the host check, and LoginAsync skips the
        /// registry login.
        /// </summary>
        public bool IsDockerHub {
            get {
                if (SelectedIndex != 0)
                {
                    return false;
                }
                return true;
            }
        }

        public Validate<string> Name { get; set; } = new Validate<string>(true);
        public Validate<string> Host { get; set; } = new Validate<string>(true);
        public Validate<string> Login { get; set; } = new Validate<string>(true);
        public Validate<string> Password { get; set; } = new Validate<string>(true);

        public RegistryEditPageViewModel(DockerRegistry dockerRegistry, IRepository<RegistryCred> registryRepository, IDialogService dialogService, AppState appState)
        {
            _dockerRegistry = dockerRegistry;
            _registryRepository = registryRepository;
            _dialogService = dialogService;
            _appState = appState;
            IsEnable = true;
        }

        public override void OnPagePushing(params object[] parameters)
        {
            // The parameter must be a RegistryCred; a null here throws on the next line.
            RegistryCred = parameters[0] as RegistryCred;
            Host.Data = RegistryCred.Host;
            Login.Data = RegistryCred.Username;
            Password.Data = RegistryCred.Password;
            Name.Data = RegistryCred.Name;
            // The enum value serves as the selector index, and the save casts the index back, so
            // enum values and selector order must match.
            SelectedIndex = (int)RegistryCred.RegistryType;
            
        }

        public override async Task SelectMethod(string param)
        {
            if(param == "login")
            {
                await LoginAsync();
            }
        }

        private async Task LoginAsync()
        {
            if (Validate())
            {
                IsRunning = true;
                if (IsDockerHub)
                {
                    _dialogService.Toast("Not supported in current release");
                }
                else
                {
                    if (!_appState.IsProVersion)
                    {
                        await _dialogService.PromtAsync("For pro version!", "Private registry only available to subscribers");
                        // IsRunning is cleared before this early return because the reset at the
                        // end of the method is skipped.
                        IsRunning = false;
                        return;
                    }
                    // The login uses the field values rather than RegistryCred, so a failed login
                    // leaves the credential object unchanged.
                    var res = await _dockerRegistry.Login(Host.Data, Login.Data, Password.Data, cts.Token);
                    if (res.IsValid)
                    {
                        RegistryCred.Name = Name.Data;
                        RegistryCred.Host = Host.Data;
                        RegistryCred.Username = Login.Data;
                        RegistryCred.Password = Password.Data;
                        RegistryCred.RegistryType = (RegistryType)SelectedIndex;
                        // An Id of 0 means the credential has not been stored yet; the add_new
                        // route in RegistryListPageViewModel pushes a fresh RegistryCred.
                        if (RegistryCred.Id == 0)
                        {
                            _registryRepository.AddItem(RegistryCred);
                        }
                        else
                        {
                            _registryRepository.Update(RegistryCred);
                        }
                        await _navigationService.Pop();

                    }
                    else
                    {
                        ShowError(res.Error);
                    }
                }
                IsRunning = false;
            }
        }
        public override bool Validate()
        {
            // Each failing check adds to count. With index 0 selected an empty host is ignored, so
            // an empty password alone gives count 1 and false.
            int count = 0;
            if (!IsDockerHub)
            {
                Host.NullOrEmpty(ref count, "Field is required");
            }
            Name.NullOrEmpty(ref count, "Field is required");
            Login.NullOrEmpty(ref count, "Field is required");
            Password.NullOrEmpty(ref count, "Field is required");

            return count == 0;
        }
    }
}
