/*
 * Lists the Docker volumes on the host and opens a detail page for the one selected. The detail
 * page receives the volume name as its first navigation parameter and uses it as its Title. Items
 * stays null until LoadDataAsync has run.
 */
using System;
using System.Collections.ObjectModel;
using LinuxParser;
using LinuxParser.Dockers;
using LinuxParser.Dockers.Models;
using SupportLib.Extensions;
using System.Threading.Tasks;
using System.Windows.Input;
using DockerClient.Core.Experimental;
using DockerClient.Core.Enums;

namespace DockerClient.Core.ViewModels.Futures.Docker.Volumes
{
    public class VolumesPageViewModel : BaseViewModel
    {
        private readonly  LinuxParser.Dockers.Docker _docker;

        public ObservableCollection<Volume> Items { get; set; }

        public ICommand SelectItem { get; }

        public VolumesPageViewModel(ICommandExecutor executor)
        {
            _docker = new LinuxParser.Dockers.Docker(executor);

            SelectItem = new Xamarin.CommunityToolkit.ObjectModel.AsyncCommand<Volume>(SelectItemAsync);

        }

        private async Task SelectItemAsync(Volume volume)
        {
            // VolumeDetailPageViewModel reads this name from parameters[0] in OnPagePushing.
            await _navigationService.Push(PageEnum.DockerVolumeDetail, volume.Name);
        }

        /// <summary>
        /// There is no await, so the body runs synchronously. An exception from the volume listing
        /// lands in the returned task, and MainState is not set to Error here.
        /// </summary>
        public override async Task LoadDataAsync()
        {
            var volumes = _docker.Volume.Volumes();
            Items = volumes.ToObservableCollection();
            OnPropertyChanged(nameof(Items));
            MainState = SupportLib.Enums.State.Success;
        }
    }
}
