/*
 * Shows the manifest of one image tag in a registry and can pull that tag onto the machine behind
 * the command executor. The three pushed parameters are image name, tag and registry host, in the
 * order RegistryDetailPageViewModel passes them.
 */
using System;
using System.Threading.Tasks;
using LinuxParser.Dockers.Modules;
using SupportLib.Enums;
using Xam.UI.Core.Helpers;
using Xam.UI.Services.Interfaces;

namespace DockerClient.Core.ViewModels.Futures.Docker.Registry
{
    public class RegistryManifestPageViewModel:BaseViewModel
    {
        private readonly LinuxParser.Dockers.Docker _docker;
        private readonly DockerRegistry _dockerRegistry;
        private string _image;
        private string _tag;
        private string _privateRepository;

        public LinuxParser.Dockers.Models.Registry.Manifest Manifest { get; set; }

        public RegistryManifestPageViewModel(DockerRegistry dockerRegistry, LinuxParser.ICommandExecutor commandExecutor)
        {
            IsEnable = true;
            _docker = new LinuxParser.Dockers.Docker(commandExecutor);
            _dockerRegistry = dockerRegistry;
        }

        public override void OnPagePushing(params object[] parameters)
        {
            _image = parameters[0] as string;
            _tag = parameters[1] as string;
            _privateRepository = parameters[2] as string;
        }

        public override async Task LoadDataAsync()
        {
            MainState = State.Loading;
            // Only a valid result replaces Manifest; MainState takes the result's state either
            // way.
            var res = await _dockerRegistry.Manifest(_image, _tag, cts.Token);
            if (res.IsValid)
            {
                Manifest = res.Result;
                OnPropertyChanged(nameof(Manifest));
            }
            MainState = res.State;
        }

        public override async Task SelectMethod(string param)
        {
            if(param == "get")
            { 
                await StartTask(() =>
                {
                    string repository = _privateRepository.Replace("https://", "").Replace("http://", "");
                    string tag = _image + ":" + _tag;
                  _docker.Image.Pull(tag, repository);
                });
            }
        }
       
    }
}
