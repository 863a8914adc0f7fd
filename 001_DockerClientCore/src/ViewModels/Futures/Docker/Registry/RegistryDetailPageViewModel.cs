/*
 * Browses a remote Docker registry described by the RegistryCred pushed in as the first parameter.
 * Loading logs in with the stored credentials and fills Items with the catalog's repository names.
 * Selecting a repository fetches its tags into Tag, with DetailState tracking that separate
 * request. Selecting a tag opens the manifest page, and a confirmed auth_server action runs a
 * Docker login for the registry through the command executor.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using DockerClient.Core.Enums;
using DockerClient.Core.Extensions;
using LinuxParser;
using LinuxParser.Dockers;
using LinuxParser.Dockers.Models;
using LinuxParser.Dockers.Modules;
using SupportLib.Enums;
using SupportLib.Extensions;
using Xam.UI.Core.Helpers;
using Xam.UI.Services.Interfaces;

namespace DockerClient.Core.ViewModels.Futures.Docker.Registry
{
    public class RegistryDetailPageViewModel:BaseViewModel
    {
        private Models.RegistryCred RegistryCred;
        private readonly DockerRegistry _dockerRegistry;
        private bool isDetail;
        private readonly IDialogService _dialogService;
        private readonly LinuxParser.Dockers.Docker _docker;
        private State state;
        private LinuxParser.Dockers.Models.Registry.Tag tag;
        public ObservableCollection<string> Items { get; set; }

        public bool IsDetail {
            get { return isDetail; }
            set {
                SetProperty(ref isDetail, value);
            }
        }

        public ICommand SelectImage { get; }
        public ICommand SelectTags { get; }

        public RegistryDetailPageViewModel(DockerRegistry dockerRegistry, IDialogService dialogService, ICommandExecutor commandExecutor)
        {
            _docker = new LinuxParser.Dockers.Docker(commandExecutor);
            _dockerRegistry = dockerRegistry;
            SelectImage = new AsyncCommand<string>(SelectImageAsync);
            SelectTags = new AsyncCommand<string>(SelectTagsAsync);
            _dialogService = dialogService;
            IsEnable = true;
        }

        private async Task SelectTagsAsync(string tag)
        {
          // The manifest page reads image, tag and host as parameters 0, 1 and 2, so this order
          // must be kept.
          await  _navigationService.Push(PageEnum.RegistryManifest, Tag.Name, tag, RegistryCred.Host);
        }

        public State DetailState {
            get {
                return state;
            }
            set {
                SetProperty(ref state, value);
            }
        }
         public LinuxParser.Dockers.Models.Registry.Tag Tag {
            get { return tag; }
            set {
                SetProperty(ref tag, value);
            }
        }
        private async Task SelectImageAsync(string remoteImage)
        {
            // The loading state is set and the detail panel opened before the request. If the
            // request fails, the previous Tag stays, but DetailState still takes the failed
            // result's state.
            DetailState = State.Loading;
            IsDetail = true;
            var data = await _dockerRegistry.Tags(remoteImage, cts.Token);
            if (data.IsValid)
            {
                Tag = data.Result;
            }
            DetailState = data.State;
        }


        public override void OnPagePushing(params object[] parameters)
        {
            RegistryCred = parameters[0] as Models.RegistryCred;
            Title = RegistryCred.Name;
        }
        public override async Task LoadDataAsync()
        {
            MainState = State.Loading;
            // MainState is taken from the catalog result below, not from this login call.
            await _dockerRegistry.Login(RegistryCred.Host, RegistryCred.Username, RegistryCred.Password, cts.Token);
            var data = await _dockerRegistry.Catalog(cts.Token);
            if (data.IsValid)
            {
                Items = data.Result.repositories.ToObservableCollection();
                OnPropertyChanged(nameof(Items));
            }
            MainState = data.State;
        }

        public override async Task SelectMethod(string param)
        {
            if(param == "auth_server")
            {
                await AuthServerAsync();
            }
        }

        private async Task AuthServerAsync()
        {
            // The executor login runs only when the alert returns true.
            if (await _dialogService.ShowAlertAsync("Authorize this server?", null, "No", "Yes"))
            {
                await StartTask(() =>
                {
                    _docker.Login.Login(RegistryCred.Username, RegistryCred.Password, RegistryCred.Host);
                });
                ShowSuccess("Login success!");
            }
        }
    }
}
