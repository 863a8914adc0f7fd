/*
 * Base view model for pages: bindable properties for title, load state, flags and error text, two
 * commands, and lifecycle hooks that do nothing by default. StartLoadData runs the overridable
 * LoadDataAsync once on the thread pool and records that in IsLoadDataStarted. The Repeat command
 * clears that flag and the state, then awaits a fresh load. Select can run only while IsEnable is
 * true. Dispose or the finalizer cancels the shared token source.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

using SupportLib.Enums;
using SupportLib.Models;

using Xam.UI.Core.Helpers;
using Xam.UI.Core.Interfaces;

namespace Xam.UI.Core
{
    public class BaseViewModel : BindableObject, IBasePageViewModel, IDisposable
    {
        /// <summary>
        /// Its token is handed to the background load in StartLoadData, and Dispose(bool) cancels
        /// it on both the Dispose and finalizer paths.
        /// </summary>
        public CancellationTokenSource cts = new CancellationTokenSource();

        private bool isLoadedStarted = false;
        public bool IsLoadDataStarted
        {
            get => isLoadedStarted;
            set => SetProperty(ref isLoadedStarted, value);
        }

        private State mainState = State.Empty;
        public State MainState
        {
            get => mainState;
            set => SetProperty(ref mainState, value);
        }

        private string title;
        public string Title
        {
            get => title;
            set => SetProperty(ref title, value);
        }

        private bool isEnable;
        public bool IsEnable
        {
            get => isEnable;
            set
            {
                SetProperty(ref isEnable, value);
                // CanExecuteClickCommand reads IsEnable, so Select is told to re-query after each
                // change; isEnable starts false.
                Select.ChangeCanExecute();
            }
        }

        private bool isVisible;
        public bool IsVisible
        {
            get => isVisible;
            set => SetProperty(ref isVisible, value);
        }

        private bool isRunning;
        public bool IsRunning
        {
            get => isRunning;
            set => SetProperty(ref isRunning, value);
        }

        private string error;
        public string Error
        {
            get => error;
            set => SetProperty(ref error, value);
        }

        private bool CanExecuteClickCommand(object arg)
        {
            return IsEnable;
        }

        public AsyncCommand<string> Select { get; }
        public ICommand Repeat { get; }

        public virtual void OnPagePushing(params object[] parameters)
        {

        }

        public BaseViewModel()
        {            
            Select = new AsyncCommand<string>(SelectMethod, possibleExecute: CanExecuteClickCommand);
            Repeat = new AsyncCommand(RepeatAsync);

        }
        public virtual async Task RepeatAsync()
        {
            MainState = State.Empty;
            // The load is awaited here directly rather than through StartLoadData, so the flag
            // stays false afterwards and a later StartLoadData starts another load.
            this.IsLoadDataStarted = false;
            await LoadDataAsync();
        }
        public virtual Task SelectMethod(string param)
        {
            return Task.FromResult(0);
        }


        public virtual void OnAppearing()
        {
        }

        public virtual Task OnPageAppearing()
        {
            return Task.FromResult(0);
        }

        public virtual void OnDisappearing()
        {

        }

        public virtual Task OnPageDisappearing()
        {
            return Task.FromResult(0);
        }

        public void StartLoadData()
        {
            // Further calls are ignored until RepeatAsync clears the flag.
            if (this.IsLoadDataStarted)
                return;
            this.IsLoadDataStarted = true;
            // The token can only stop the task before it starts, because LoadDataAsync itself
            // never receives it.
            Task.Run(LoadDataAsync, cts.Token);
        }
        public virtual Task LoadDataAsync()
        {
            return Task.FromResult(0);
        }

        public void Dispose()
        {
            Dispose(true);

            // Suppress finalization.
            GC.SuppressFinalize(this);
        }

        ~BaseViewModel()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            cts.Cancel();
        }

        public virtual bool Validate()
        {
            return false;
        }
    }
}
