// Stand-in for the Xamarin.CommunityToolkit package (not served here): AsyncCommand and
// AsyncCommand<T> run their delegate and report CanExecute. As in the package, Execute does not
// wait for the delegate; an exception goes to onException, or is rethrown when there is none.
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Xamarin.CommunityToolkit.ObjectModel
{
    public class AsyncCommand : AsyncCommand<object>
    {
        public AsyncCommand(Func<Task> execute, Func<object, bool> canExecute = null, Action<Exception> onException = null)
            : base(execute == null ? throw new ArgumentNullException(nameof(execute)) : _ => execute(), canExecute, onException)
        {
        }

        public Task ExecuteAsync()
        {
            return ExecuteAsync(null);
        }
    }

    public class AsyncCommand<T> : ICommand
    {
        private readonly Func<T, Task> execute;
        private readonly Func<object, bool> canExecute;
        private readonly Action<Exception> onException;

        public AsyncCommand(Func<T, Task> execute, Func<object, bool> canExecute = null, Action<Exception> onException = null)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
            this.canExecute = canExecute;
            this.onException = onException;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return canExecute?.Invoke(parameter) ?? true;
        }

        /// <summary>
        /// The parameter must be a T, or null when T allows null.
        /// </summary>
        public void Execute(object parameter)
        {
            CommandRunner.FireAndForget(ExecuteAsync(Convert(parameter)), onException);
        }

        public Task ExecuteAsync(T parameter)
        {
            return execute(parameter);
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        public void ChangeCanExecute()
        {
            RaiseCanExecuteChanged();
        }

        private static T Convert(object parameter)
        {
            if (parameter is T value)
            {
                return value;
            }
            if (parameter == null && default(T) == null)
            {
                return default;
            }
            throw new ArgumentException($"Command parameter of type {parameter?.GetType().FullName ?? "null"} is not a {typeof(T).FullName}", nameof(parameter));
        }
    }

    internal static class CommandRunner
    {
        public static async void FireAndForget(Task task, Action<Exception> onException)
        {
            try
            {
                await task.ConfigureAwait(false);
            }
            catch (Exception exception) when (onException != null)
            {
                onException(exception);
            }
        }
    }
}
