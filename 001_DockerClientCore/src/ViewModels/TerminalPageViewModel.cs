/*
 * Runs the typed terminal command through an ICommandExecutor and returns its output to the
 * caller.
 */
using LinuxParser;

namespace DockerClient.Core.ViewModels
{
    public class TerminalPageViewModel : BaseViewModel
    {
        private readonly ICommandExecutor _executor;
        private string commandText;

        public string CommandText
        {
            get => commandText;
            set => SetProperty(ref commandText, value, nameof(CommandText));
        }

        public TerminalPageViewModel(ICommandExecutor executor)
        {
            _executor = executor;
        }

        public string Command()
        {
            // Runs on the caller's thread; any exception from the executor passes straight to the
            // caller.
            return _executor.Execute(CommandText);
        }
    }
}
