/*
 * Execute narrows the parameter to T and then awaits ExecuteAsync. The non-generic subclass drops
 * the parameter altogether.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Xam.UI.Core.Helpers
{
    /// <summary>
    /// Command that runs an async delegate while CanExecute allows it.
    /// </summary>
    public class AsyncCommand<T> : ICommand
    {
        private readonly Func<T, Task> _execute;
        private readonly Func<object, bool> _possibleExecute;

        public AsyncCommand(Func<T, Task> execute, Func<object, bool> possibleExecute = null)
        {
            _execute = execute;
            _possibleExecute = possibleExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            // Without a predicate the command can always execute.
            return _possibleExecute?.Invoke(parameter) ?? true;
        }

        public async void Execute(object parameter)
        {
            // A parameter that is not a T, null included, becomes default(T). Example: an
            // AsyncCommand<string> given an int runs with null.
            await ExecuteAsync(parameter is T value ? value : default);
        }

        public Task ExecuteAsync(T parameter)
        {
            return _execute(parameter);
        }

        /// <summary>
        /// CanExecute is queried again only when this event is raised, so callers must call this
        /// after the predicate's inputs change.
        /// </summary>
        public void ChangeCanExecute()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class AsyncCommand : AsyncCommand<object>
    {
        /// <summary>
        /// The lambda discards the parameter and calls the parameterless delegate.
        /// </summary>
        public AsyncCommand(Func<Task> execute, Func<object, bool> possibleExecute = null)
            : base(_ => execute(), possibleExecute)
        {
        }
    }
}
