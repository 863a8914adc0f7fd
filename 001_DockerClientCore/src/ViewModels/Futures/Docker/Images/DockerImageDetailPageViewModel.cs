/*
 * Shows one Docker image and lets the user run a container from it or delete it. The first pushed
 * parameter is the image reference; its string form seeds both the detail query and
 * StartParameters. The second is a TaskCompletionSource<DockerAction> through which the caller
 * learns the outcome. Deleting completes that source with Delete and pops the page; disposal
 * completes it with None only if nothing has completed it yet.
 */
using System;
using DockerClient.Core.Enums;
using LinuxParser;
using LinuxParser.Dockers;
using LinuxParser.Dockers.Modules;
using SupportLib.Enums;
using SupportLib.Extensions;
using System.Threading.Tasks;
using Xam.UI.Core.Helpers;
using Xamarin.Forms;
using LinuxParser.Dockers.Models.Parameters;

namespace DockerClient.Core.ViewModels.Futures.Docker.Images
{
    public class DockerImageDetailPageViewModel : BaseViewModel
    {
        private System.Threading.Tasks.TaskCompletionSource<DockerAction> tcs;
        private readonly LinuxParser.Dockers.Docker _docker;
        private string imageInfo;
        private string dockerImage;

        public LinuxParser.Dockers.Models.DockerImageDetail Detail { get; set; }

        public LinuxParser.Dockers.Models.Parameters.StartContainer StartParameters { get; set; }

        public string ImageInfo {
            get {
                return imageInfo;
            }
            set {
                SetProperty(ref imageInfo, value);
            }
        }

        public DockerImageDetailPageViewModel(ICommandExecutor executor)
        {
            _docker = new LinuxParser.Dockers.Docker(executor);
            IsEnable = true;
        }

        public override void OnPagePushing(params object[] parameters)
        {
            // ToString accepts any object type, but a null first parameter throws here.
            dockerImage = parameters[0].ToString();
            StartParameters = new LinuxParser.Dockers.Models.Parameters.StartContainer() { Image = dockerImage };
            // A missing or wrongly typed second parameter leaves tcs null; Dispose handles that
            // with the null-conditional call.
            tcs = parameters[1] as System.Threading.Tasks.TaskCompletionSource<DockerAction>;
        }

        public override async Task OnPageAppearing()
        {
            Detail = _docker.Image.DetailImage(dockerImage);
            OnPropertyChanged(nameof(Detail));
            // Size is divided by 1000 with integer division, then multiplied by 1024 before
            // FileSize formats it. For example, 5,000,000 becomes 5000 and then 5,120,000. Trim
            // drops the leading or trailing space left when Os or Architecture is empty.
            ImageInfo = $"{Detail.Os} {Detail.Architecture} {((long)(Detail.Size / 1000ul) * 1024L).FileSize()}".Trim();
            Title = string.Join(" ", Detail.RepoTags);
            MainState = State.Success;
        }

        public override async Task SelectMethod(string param)
        {
            switch (param)
            {
                case "run":
                 
               await StartTask(()=> { _docker.Image.ImageRun(StartParameters); });
                    break;
                case "delete":
                    await StartTask(()=> { _docker.Image.DeleteImage(Detail.Id); },async () =>
                    {
                        await Back();
                    });
                    break;
                default:
                break;
            }
        }

        private async Task Back()
        {
            // Because the source is completed here, the later TrySetResult in Dispose finds it
            // already set and leaves Delete in place.
            tcs.SetResult(DockerAction.Delete);
          await  _navigationService.Pop();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // left without deleting: the overview's wait ends with no action
            tcs?.TrySetResult(DockerAction.None);
        }
    }
}
