/*
 * Shows details for one container whose id arrives as the first pushed parameter, and reloads them
 * every time the page appears. Stop and delete each run through StartTask with a follow-up: after
 * stop the details are fetched again, and after delete the page is popped. The log action pushes
 * the logs page with the same id.
 */
using System;
using DockerClient.Core.Enums;
using LinuxParser;
using LinuxParser.Dockers;
using LinuxParser.Dockers.Models;
using SupportLib.Enums;
using System.Threading.Tasks;

namespace DockerClient.Core.ViewModels.Futures.Docker.Containers
{
    public class DockerContainerDetailPageViewModel : BaseViewModel
    {
        private string ContainerId;
        private readonly LinuxParser.Dockers.Docker _docker;

        public DockerContainerDetailPageViewModel(ICommandExecutor executor)
        {
            _docker = new LinuxParser.Dockers.Docker(executor);
            IsEnable = true;
        }

        public DockerContainerDetail Detail { get; set; }

        public override void OnPagePushing(params object[] parameters)
        {
            ContainerId = parameters[0] as string;
        }

        public override async Task OnPageAppearing()
        {
            // There is no await here, so the query runs on the caller's thread before the method
            // returns.
            Detail = _docker.Containers.ContainerDetail(ContainerId);
            OnPropertyChanged(nameof(Detail));
            MainState = State.Success;
        }

        public override async Task SelectMethod(string param)
        {
            switch (param)
            {
                case "stop":
                    // The second delegate, passed as StartTask's follow-up, reuses OnPageAppearing
                    // to fetch Detail again so the page reflects the stopped container.
                    await StartTask(()=> { _docker.Containers.ContainerStop(ContainerId); },async () => { await OnPageAppearing(); });
                    break;
                case "delete":
                    await StartTask(()=>{ _docker.Containers.DeleteContainer(ContainerId); },async () => { await _navigationService.Pop(); });
                    break;
                case "log":
                    await _navigationService.Push(PageEnum.DockerContainerLogs, ContainerId);
                    break;
                default:
                    break;
            }
        }
    }
}
