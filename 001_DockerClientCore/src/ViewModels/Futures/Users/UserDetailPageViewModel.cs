/*
 * Shows a single user passed in at navigation and titles the page with that user's name.
 */
using System.Threading.Tasks;
using LinuxParser.os.Models;
using SupportLib.Enums;

namespace DockerClient.Core.ViewModels.Futures.Users
{
    public class UserDetailPageViewModel : BaseViewModel
    {
        private User _user;

        public User User
        {
            get => _user;
            set => SetProperty(ref _user, value, nameof(User));
        }

        public override void OnPagePushing(params object[] parameters)
        {
            // The first parameter must be a User; otherwise User is null and reading UserName
            // throws.
            User = parameters[0] as User;
            Title = User.UserName;
        }

        public override Task LoadDataAsync()
        {
            // There is nothing to fetch, so the page goes straight to Success.
            MainState = State.Success;
            return Task.CompletedTask;
        }
    }
}
