/*
 * Shows the details of one Docker volume. OnPagePushing stores the first navigation parameter, the
 * volume name, in Title, and LoadDataAsync later uses Title to fetch the volume. For that reason
 * the push must happen before loading.
 */
using LinuxParser;
using LinuxParser.Dockers;
using LinuxParser.Dockers.Models;
using System.Threading.Tasks;
using DockerClient.Core.Experimental;
using DockerClient.Core.Enums;
using Xam.UI.Services.Interfaces;

namespace DockerClient.Core.ViewModels.Futures.Docker.Volumes
{
    public class VolumeDetailPageViewModel : BaseViewModel
    {
        private readonly LinuxParser.Dockers.Docker _docker;

        public Volume Detail { get; set; }

        public VolumeDetailPageViewModel(LinuxParser.ICommandExecutor executor)
        {
            _docker = new LinuxParser.Dockers.Docker(executor);
        }
        

        public override void OnPagePushing(params object[] parameters)
        {
            // A first parameter that is not a string leaves Title null.
            Title = parameters[0] as string;
        }

        public override Task LoadDataAsync()
        {
            // Title doubles as the volume name here, and the fetch blocks the caller.
            Detail = _docker.Volume.Detail(Title);
            OnPropertyChanged(nameof(Detail));
            MainState = SupportLib.Enums.State.Success;
            return Task.CompletedTask;
        }
       
        /// <summary>
        /// This page handles no menu actions.
        /// </summary>
        public override Task SelectMethod(string param)
        {
            return Task.CompletedTask;
        }
    }
}
