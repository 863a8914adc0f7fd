/*
 * Edits text handed over by the caller, reports the outcome through a TaskCompletionSource passed
 * in at navigation, and then pops the page.
 */
using System.Threading.Tasks;
using DockerClient.Core.Models;
using Xam.UI.Core.Interfaces;

namespace DockerClient.Core.ViewModels.Futures
{
    public class TextEditorPageViewModel : BaseViewModel
    {
        private readonly INavigationService navigationService;
        private string textContent;
        private FileEditModel _fileEditModel;
        private TaskCompletionSource<FileEditModel> _tcs;

        public string TextContent
        {
            get => textContent;
            set => SetProperty(ref textContent, value, nameof(TextContent));
        }

        public TextEditorPageViewModel(INavigationService navigationService)
        {
            IsEnable = true;
            this.navigationService = navigationService;
        }

        public override void OnPagePushing(params object[] parameters)
        {
            // Expects the model as the first parameter and the completion source as the second;
            // fewer than two parameters throws here.
            if (parameters[0] is FileEditModel fileEditModel)
            {
                _fileEditModel = fileEditModel;
                TextContent = _fileEditModel.ToString();
            }

            if (parameters[1] is TaskCompletionSource<FileEditModel> tcs)
            {
                _tcs = tcs;
            }
        }

        public override async Task SelectMethod(string param)
        {
            switch (param)
            {
                case "save":
                    // The edited text is split back into lines on the platform newline, the same
                    // way the caller split it.
                    _fileEditModel.Items = TextContent.Split(new[] {System.Environment.NewLine}, System.StringSplitOptions.None);
                    _fileEditModel.HasSave = true;
                    break;

                case "cancel":
                    _fileEditModel.HasSave = false;
                    break;
            }

            // Any key, even an unknown one, completes the source and closes the page. A source can
            // be completed only once, so a second call throws.
            _tcs.SetResult(_fileEditModel);
            await navigationService.Pop();
        }
    }
}
