/*
 * Shows the logs of one container. The pushed parameter is the container id, which serves as the
 * page title and as the argument to the Docker containers module when data loads.
 */
using LinuxParser;
using LinuxParser.Dockers;
using SupportLib.Enums;
using System.Threading.Tasks;

namespace DockerClient.Core.ViewModels.Futures.Docker.Containers
{
    public class ContainerLogsPageViewModel : BaseViewModel
    {
        private string text;

        public string Text {
            get => text;
            set
            {
                SetProperty(ref text, value);
            }
        }
        public string ContainerId { get; set; }
        private readonly LinuxParser.Dockers.Docker _docker;

        public ContainerLogsPageViewModel(ICommandExecutor executor)
        {
            _docker = new LinuxParser.Dockers.Docker(executor);
        }

        public override void OnPagePushing(params object[] parameters)
        {
            ContainerId = Title = parameters[0] as string;
        }

        public override Task LoadDataAsync()
        {
            // The query runs synchronously on the calling thread, and the method then returns an
            // already completed task.
            Text = _docker.Containers.ContainerLogs(ContainerId);
            MainState = State.Success;
            return Task.CompletedTask;
        }
    }
}
