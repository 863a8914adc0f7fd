/*
 * View model for the Docker registry login page. The view calls SelectMethod with "login" or
 * "logout", and each routes to a Docker wrapper built over the injected command executor. Login
 * runs only after Validate passes, and the Host value goes through unchecked. Logout gives
 * StartTask a second callback that shows a success message.
 */
using LinuxParser;
using LinuxParser.Dockers;
using SupportLib.Extensions;
using SupportLib.Interfaces;
using SupportLib.Models;
using SupportLib.Validate;
using System;
using Xam.UI.Services.Interfaces;
using System.Threading.Tasks;
using DockerClient.Core.Experimental;

namespace DockerClient.Core.ViewModels.Futures.Docker
{
    public class DockerLoginPageViewModel : BaseViewModel
    {
        private string host;
        private readonly LinuxParser.Dockers.Docker _docker;
        private IDialogService _dialogService;

        public string Host { get => host; set => SetProperty(ref host, value); }
        public Validate<string> Login { get; set; } = new Validate<string>(true);
        public Validate<string> Password { get; set; } = new Validate<string>(true);

        public DockerLoginPageViewModel(LinuxParser.ICommandExecutor commandExecutor, IDialogService dialogService)
        {
            _docker = new LinuxParser.Dockers.Docker(commandExecutor);

            IsEnable = true;
            _dialogService = dialogService;
        }

        /// <summary>
        /// Any parameter other than "login" or "logout" does nothing and completes at once.
        /// </summary>
        public async override Task SelectMethod(string param)
        {
            switch (param)
            {
                case "login":
                    await LoginAsync();
                    break;
                case "logout":
                    await LogoutAsync();
                    break; 
            }
        }

        private Task LogoutAsync()
        {
            return StartTask(() =>
            {
                _docker.Login.Logout();
            }, () => 
            {
                ShowSuccess("You success logout");
            });
        }

        private Task LoginAsync()
        {
            // When validation fails, no command is run and a completed task is returned; the
            // messages stay on the fields that failed.
            if(Validate())
            {
                return StartTaskWithLoading(() => 
                {
                    _docker.Login.Login(Login.Data, Password.Data, Host);
                });
            }
            return Task.CompletedTask;
        }

        public override bool Validate()
        {
            // Both checks always run, so each empty field gets its own message. The counter is
            // shared by ref, and it stays zero only if neither check flags its field.
            var invalid = 0;
            Login.NullOrEmpty(ref invalid, "Field is required");
            Password.NullOrEmpty(ref invalid, "Field is required");
            return invalid == 0;
        }
    }
}
