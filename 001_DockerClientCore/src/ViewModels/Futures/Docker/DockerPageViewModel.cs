/*
 * View model for the main Docker page, which lists the host's images and containers through the
 * Docker wrapper. LoadDataAsync calls InitImages synchronously. InitImages replaces both
 * collections, raises their change notifications, puts the Docker version into Title and sets
 * MainState, or moves to the Error state if any call throws. The delete commands run the remote
 * delete through StartTask and remove the local entry in its second callback. Selecting an image
 * opens its detail page and waits for an action result, while SelectMethod serves the overflow
 * menu and the image search page.
 */
using LinuxParser;
using LinuxParser.Dockers;
using LinuxParser.Dockers.Models;
using SupportLib.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using DockerClient.Core.Experimental;
using Xam.UI.Services.Interfaces;
using Xamarin.CommunityToolkit.ObjectModel;

using DockerClient.Core.Enums;

namespace DockerClient.Core.ViewModels.Futures.Docker
{ 
    public class DockerPageViewModel : BaseViewModel
    {
        private readonly LinuxParser.Dockers.Docker _docker;
        private readonly IDialogService _dialogService;

        /// <summary>
        /// InitImages replaces this instance rather than clearing it, so views follow the property
        /// change, not just the collection's own events.
        /// </summary>
        public ObservableCollection<DockerImage> Images { get; set; } = new ObservableCollection<DockerImage>();
        public ObservableCollection<DockerContainer> Containers { get; set; } = new ObservableCollection<DockerContainer>();

        public ICommand DeleteImage { get; }
        public ICommand SelectDockerImage { get; }
        public ICommand SelectDockerContainer { get; }
        public ICommand DeleteContainer { get; }

        public DockerPageViewModel(ICommandExecutor executor, IDialogService dialogService) 
        {
            IsEnable = true;
            _docker = new LinuxParser.Dockers.Docker(executor);
            // Each command receives the item bound in the view as its parameter.
            DeleteImage = new AsyncCommand<DockerImage>(DeleteImageAsync);
            SelectDockerImage = new AsyncCommand<DockerImage>(SelectDockerImageAsync);
            SelectDockerContainer = new AsyncCommand<DockerContainer>(SelectDockerContainerAsync);
            DeleteContainer = new AsyncCommand<DockerContainer>(DeleteContainerAsync);
            _dialogService = dialogService;
        }

        private async Task SelectDockerContainerAsync(DockerContainer container)
        {
            // Only the container id is passed, so the detail page has to look the container up
            // itself.
            await _navigationService.Push(PageEnum.DockerContainerDetail, container.ContainerId);
        }

        public async Task DeleteContainerAsync(DockerContainer dockerContainer) 
        {
            // The list entry is removed in StartTask's second callback, not inside the background
            // action that issues the delete.
            await StartTask(() =>
            {
                _docker.Containers.DeleteContainer(dockerContainer.ContainerId);
            }, () => 
            {
                Containers.Remove(dockerContainer);
            });
        }

        private async Task SelectDockerImageAsync(DockerImage dockerImage)
        {
            // This method does not finish until the detail page sets a result on the completion
            // source. If the page never completes it, the await below never returns.
            var tcs = new TaskCompletionSource<DockerClient.Core.Enums.DockerAction>();
            await _navigationService.Push(PageEnum.DockerImageDetail,dockerImage.Id, tcs);

            var action = await tcs.Task;
            // Only a Delete result removes the image here; any other action leaves the list as it
            // is.
            if (DockerClient.Core.Enums.DockerAction.Delete == action)
            {
                Images.Remove(dockerImage);
            }

        }

        private async Task DeleteImageAsync(DockerImage dockerImage)
        {
            await StartTask(() => 
            { 
                _docker.Image.DeleteImage(dockerImage.Id);
            },() => 
            {
                Images.Remove(dockerImage);
            });
        }

        /// <summary>
        /// The remote listing runs synchronously on the caller, and the returned task is already
        /// complete.
        /// </summary>
        public override Task LoadDataAsync()
        {
            InitImages();
            return Task.CompletedTask;
        }

        public void InitImages() 
        {
            try
            {
                var images = _docker.Image.List();
                Images = new ObservableCollection<DockerImage>(images);

                var container = _docker.Containers.Containers();
                Containers = new ObservableCollection<DockerContainer>(container);

                // Images and Containers are auto-properties that raise nothing when assigned, so
                // these explicit notifications are what make the view rebind.
                OnPropertyChanged(nameof(Images));
                OnPropertyChanged(nameof(Containers));
                Title = _docker.Version();
                MainState = SupportLib.Enums.State.Success;
            }
            catch (Exception e)
            {
                // A failure in the image list, the container list or the version call ends up
                // here, and its message is exposed through Error.
                MainState = SupportLib.Enums.State.Error;
                Error = e.Message;
            }
        }

        public async override Task SelectMethod(string param)
        {
            switch(param)
            {
                case "docker_menu":
                    
                    // The item Ids 0–3 given here are the values DockerMoreAsync switches on, so
                    // the two places must stay in step.
                    await _dialogService.SelectList("Docker", "Cancel", null, async (alert) =>
                    {
                        await DockerMoreAsync(alert);
                    },
                    new SupportLib.Models.Item(0,"Networks"),
                    new SupportLib.Models.Item(1,"Volumes"),
                    new SupportLib.Models.Item(2,"Authorize"),
                    new SupportLib.Models.Item(3, "Registry"));
                    break;
                case "search_image":
                    await _navigationService.Push(PageEnum.DockerSearchImages);
                    break;

            }
        }

        /// <summary>
        /// An Id outside 0–3 falls through the switch and navigates nowhere.
        /// </summary>
        private async Task DockerMoreAsync(SupportLib.Models.Item item)
        {
            switch(item.Id)
            {
                case 0:
                    await _navigationService.Push(DockerClient.Core.Enums.PageEnum.DockerNetworks);
                    break;
                case 1:
                    await _navigationService.Push(PageEnum.DockerVolumes);
                    break;
                case 2:
                    await _navigationService.Push(PageEnum.DockerLogin);
                    break;
                case 3:
                    await _navigationService.Push(PageEnum.DockerRegistry);
                    break;
            }
        }
    }
}
