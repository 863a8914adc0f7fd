/*
 * Shared base for the app's view models. It resolves the navigation service from the IoC container
 * and wraps background work so the user sees a busy indicator and any exception becomes a red
 * toast instead of escaping. The three StartTask variants run the first action on a thread-pool
 * task and then run the optional second action. They differ only in how busy is shown: a modal
 * loading dialog, MainState, or IsRunning.
 */
using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using SupportLib.Enums;
using Xamarin.CommunityToolkit.UI.Views.Options;
using Xamarin.Forms;
using Xam.UI.Core;
using Xam.UI.Core.Interfaces;
using Xam.UI.Services.Interfaces;
using static Xam.UI.IoCProvider;

namespace DockerClient.Core.ViewModels
{
    public class BaseViewModel : Xam.UI.Core.BaseViewModel
    {
        protected readonly INavigationService _navigationService;

        public BaseViewModel()
        {
            _navigationService = Resolve<INavigationService>();
        }

        public void ShowSuccess(string successText)
        {
            ShowMessage(successText, Color.Green);
        }

        public void ShowError(string errorText)
        {
            ShowMessage(errorText, Color.Red);
        }

        public void ShowLoading()
        {
            UserDialogs.Instance.ShowLoading("");
        }

        public void HideLoading()
        {
            UserDialogs.Instance.HideLoading();
        }

        /// <summary>
        /// Resolves the dialog service on each call rather than keeping it in a field.
        /// </summary>
        public void ShowMessage(string text, Color color)
        {
            var dialogService = Resolve<IDialogService>();
            var options = new ToastOptions
            {
                BackgroundColor = color,
                MessageOptions = new MessageOptions
                {
                    Message = text
                }
            };

            dialogService.Toast(options);
        }

        /// <summary>
        /// The task is already running when passed in, so the loading dialog covers only the wait.
        /// The action runs only if the task completed without throwing.
        /// </summary>
        protected async Task ExecuteTask(Task task, Action action = null)
        {
            ShowLoading();

            try
            {
                await task;

                action?.Invoke();
            }
            catch (Exception exception)
            {
                ShowError(exception.Message);
            }

            // Reached after success and after a caught exception, since the catch does not
            // rethrow.
            HideLoading();
        }

        protected async Task StartTask(Action firstAction, Action lastAction = null)
        {
            ShowLoading();

            try
            {
                // Exceptions thrown by firstAction come back through this await and are turned
                // into a toast, and lastAction is then skipped.
                await new TaskFactory().StartNew(() => { firstAction(); });

                lastAction?.Invoke();
            }
            catch (Exception e)
            {
                ShowError(e.Message);
            }

            HideLoading();
        }

        protected async Task StartTaskWithState(Action firstAction, Action lastAction = null)
        {
            MainState = State.Loading;
            
            try
            {
                await new TaskFactory().StartNew(() => { firstAction(); });

                lastAction?.Invoke();
            }
            catch (Exception e)
            {
                ShowError(e.Message);
            }

            // MainState returns to Success even when the action threw; the error is shown only as
            // a toast.
            MainState = State.Success;
        }
        
        protected async Task StartTaskWithLoading(Action firstAction, Action lastAction = null)
        {
            IsRunning = true;
            
            try
            {
                await new TaskFactory().StartNew(() => { firstAction(); });

                lastAction?.Invoke();
            }
            catch (Exception e)
            {
                ShowError(e.Message);
            }

            IsRunning = false;
        }
    }
}
