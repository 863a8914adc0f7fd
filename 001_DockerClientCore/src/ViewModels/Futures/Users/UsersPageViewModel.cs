/*
 * Lists the system users read through a command executor and opens the detail page for the one
 * tapped.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using DockerClient.Core.Enums;
using LinuxParser;
using LinuxParser.os;
using LinuxParser.os.Models;
using SupportLib.Extensions;
using Xam.UI.Core.Helpers;

namespace DockerClient.Core.ViewModels.Futures.Users
{
    public class UsersPageViewModel : BaseViewModel
    {
        private readonly LinuxParser.os.Users _users;
        
        public ObservableCollection<User> Users { get; set; }   
        
        public ICommand SelectUser { get; }
        
        public UsersPageViewModel(ICommandExecutor commandExecutor)
        {
            _users = new LinuxParser.os.Users(commandExecutor);
            // Pushes UserDetail with the user as its first parameter, which
            // UserDetailPageViewModel reads.
            SelectUser = new AsyncCommand<User>(SelectUserAsync);
        }

        private async Task SelectUserAsync(User user)
        {
            await _navigationService.Push(PageEnum.UserDetail, user);
        }

        public override Task LoadDataAsync()
        {
            // Runs synchronously on the calling thread, without a loading indicator.
            var users = _users.GetUsers();
            
            Users = users.ToObservableCollection();
            // The auto-property does not raise change notification, so it is raised here after the
            // collection is replaced.
            OnPropertyChanged(nameof(Users));

            MainState = SupportLib.Enums.State.Success;
            
            return Task.CompletedTask;
        }
    }
}
