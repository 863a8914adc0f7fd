/*
 * Loads the detail of one Docker network whose id is the first pushed parameter. The query runs
 * synchronously inside LoadDataAsync, which then reports success and returns a completed task.
 */
using System.Threading.Tasks;
using LinuxParser;
using LinuxParser.Dockers.Models;
using SupportLib.Enums;
using Xam.UI.Core.Helpers;

namespace DockerClient.Core.ViewModels.Futures.Docker.Networks
{
    public class NetworkDetailPageViewModel : BaseViewModel
    {
        private readonly LinuxParser.Dockers.Docker _docker;
        private string networkId;
        public System.Collections.ObjectModel.ObservableCollection<LinuxParser.Dockers.Models.Network> Items { get; set; }
        public NetworkDetail Detail { get; set; }
        public NetworkDetailPageViewModel(ICommandExecutor executor)
        {
            _docker = new LinuxParser.Dockers.Docker(executor);
        }

        public override void OnPagePushing(params object[] parameters)
        {
            // The as cast yields null for any non-string parameter, and that null is passed on to
            // the query.
            networkId = parameters[0] as string;
        }

        public override Task LoadDataAsync()
        {
            Detail = _docker.Network.NetworkDetail(networkId);
            OnPropertyChanged(nameof(Detail));
            MainState = State.Success;
            return Task.CompletedTask;
        }
    }
}
