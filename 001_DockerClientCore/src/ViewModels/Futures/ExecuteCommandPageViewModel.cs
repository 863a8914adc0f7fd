/*
 * Backs a page that runs one shell command through an ICommandExecutor and shows its output. The
 * page calls SelectMethod with the key execute_command, which runs the command on a background
 * task through StartTask, so a loading dialog shows and errors become toasts. With ExecuteAsRoot
 * set, the command goes through the executor's Su method instead of Execute.
 */
using System.Threading.Tasks;
using LinuxParser;

namespace DockerClient.Core.ViewModels.Futures
{
    using DockerClient.Core.SSH;

    /// <summary>
    ///     ExecuteCommandPageViewModel class.
    /// </summary>
    public class ExecuteCommandPageViewModel : BaseViewModel
    {
        private readonly ICommandExecutor _executor;

        private bool executeAsRoot;
        private string _commandText;
        private string commandResult;

        /// <summary>
        ///     Gets or sets a ExecuteAsRoot.
        /// </summary>
        public bool ExecuteAsRoot
        {
            get => executeAsRoot;
            set => SetProperty(ref executeAsRoot, value, nameof(ExecuteAsRoot));
        }

        /// <summary>
        ///     Gets or sets a CommandText.
        /// </summary>
        public string CommandText
        {
            get => _commandText;
            set => SetProperty(ref _commandText, value, nameof(CommandText));
        }

        /// <summary>
        ///     Gets or sets a CommandResult.
        /// </summary>
        public string CommandResult
        {
            get => commandResult;
            set => SetProperty(ref commandResult, value, nameof(CommandResult));
        }

        /// <summary>
        ///     Constructor create a new instance of <see cref="ExecuteCommandPageViewModel" />
        /// </summary>
        /// <param name="executor">executor</param>
        public ExecuteCommandPageViewModel(ICommandExecutor executor)
        {
            IsEnable = true;
            _executor = executor;
        }

        /// <inheritdoc />
        public override void OnPagePushing(params object[] parameters)
        {
            base.OnPagePushing(parameters);
        }

        /// <inheritdoc />
        public override Task LoadDataAsync()
        {
            return base.LoadDataAsync();
        }

        /// <inheritdoc />
        public override async Task SelectMethod(string param)
        {
            // Keys other than execute_command are ignored.
            switch (param)
            {
                case "execute_command":
                    await ExecuteCommand();
                    break;
            }
        }

        private Task ExecuteCommand()
        {
            return StartTask(() =>
            {
                if (ExecuteAsRoot)
                {
                    // Root mode needs the concrete SshExecutor to reach Su, so the injected
                    // executor must be one for this path to work.
                    var sshExecutor = _executor as SshExecutor;
                    
                    CommandResult = sshExecutor.Su(CommandText);
                    return;
                }
                
                // Output replaces CommandResult. If the executor throws, the previous result stays
                // in place and the message appears as an error toast.
                CommandResult = _executor.Execute(CommandText);
            });
        }
    }
}
