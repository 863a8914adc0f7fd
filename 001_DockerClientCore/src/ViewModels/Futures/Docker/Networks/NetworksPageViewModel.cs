/*
 * Lists Docker networks through the injected executor. Tapping a network opens its detail page
 * with the network's Id, which NetworkDetailPageViewModel reads as its first parameter.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using DockerClient.Core.Enums;
using LinuxParser;
using Xam.UI.Services.Interfaces;
using Xamarin.CommunityToolkit.ObjectModel;
using SupportLib.Extensions;
using SupportLib.Enums;
using LinuxParser.Dockers.Models;

namespace DockerClient.Core.ViewModels.Futures.Docker.Networks
{
    public class NetworksPageViewModel : BaseViewModel
    {
        private readonly LinuxParser.Dockers.Docker _docker;

        public System.Collections.ObjectModel.ObservableCollection<Network> Items { get; set; }

        public ICommand SelectItem { get; }

        public NetworksPageViewModel(ICommandExecutor executor)
        {
            _docker = new LinuxParser.Dockers.Docker(executor);
            SelectItem = new AsyncCommand<LinuxParser.Dockers.Models.Network>(item =>
            {
                return _navigationService.Push(PageEnum.DockerNetworkDetail, item.Id);
            });
        }

        public override Task LoadDataAsync()
        {
            // The query runs synchronously. Items is replaced as a whole and PropertyChanged is
            // raised so the bound list picks up the new collection.
            var items = _docker.Network.Networks();
            Items = items.ToObservableCollection();
            OnPropertyChanged(nameof(Items));
            MainState = State.Success;
            return Task.CompletedTask;
        }
    }
}
