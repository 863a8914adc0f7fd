using System;
using System.IO;
using System.Linq;
using System.Threading;
using DockerClient.Core.Models;
using DockerClient.Core.Repository;
using DockerClient.Core.ViewModels.Devices;
using DockerClient.Phone;
using Rg.Plugins.Popup.Services;
using Xam.UI;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DockerClient.Tests
{
    /// <summary>
    /// The app as the phone starts it, shared by the tests (Xamarin.Forms keeps one application),
    /// with the servers' settings as stubs/server/settings gives them.
    /// </summary>
    public static class TestPhone
    {
        private static Phone.Phone _phone;

        public static string SshHost => Setting("DC_SSH_HOST", "127.0.0.1");
        public static int SshPort => int.Parse(Setting("DC_SSH_PORT", "2222"));
        public static string SshUser => Setting("DC_SSH_USER", "dockeruser");
        public static string SshPassword => Setting("DC_SSH_PASSWORD", "dockerpass");
        public static string RootPassword => Setting("DC_ROOT_PASSWORD", "rootpass");
        public static string RegistryUrl => Setting("DC_REGISTRY_URL", "http://127.0.0.1:5000/");
        public static string RegistryUser => Setting("DC_REGISTRY_USER", "reguser");
        public static string RegistryPassword => Setting("DC_REGISTRY_PASSWORD", "regpass");

        private static string Setting(string name, string value)
        {
            return Environment.GetEnvironmentVariable(name) ?? value;
        }

        /// <summary>
        /// The phone on the connections page, with nothing open.
        /// </summary>
        public static Phone.Phone Home()
        {
            // the app's continuations run on the phone's main thread or the pool, not on the test runner's context
            SynchronizationContext.SetSynchronizationContext(null);
            if (_phone == null)
            {
                var folder = Path.Combine(Path.GetTempPath(), "dockerclient-tests-" + Guid.NewGuid().ToString("N"));
                Environment.SetEnvironmentVariable("DC_APP_DIR", folder);
                _phone = Phone.Phone.Start();
            }

            _phone.Answer(null);
            Phone.Phone.Run(() =>
            {
                while (PopupNavigation.Instance.PopupStack.Count > 0)
                    PopupNavigation.Instance.PopAsync();
                Shell.Current.Navigation.PopToRootAsync(false);
            });
            _phone.Settle(600);
            return _phone;
        }

        /// <summary>
        /// Starts the app anew on the same app folder, as a user does after closing it.
        /// </summary>
        public static Phone.Phone Restart()
        {
            _phone = Phone.Phone.Start();
            return _phone;
        }

        public static T Resolve<T>()
        {
            return IoCProvider.Resolve<T>();
        }

        /// <summary>
        /// A saved connection to the local SSH server, added once.
        /// </summary>
        public static ConnectionModel LocalConnection(string name = "local server")
        {
            var repository = Resolve<IRepository<ConnectionModel>>();
            var connection = repository.Items().FirstOrDefault(c => c.ConnectionName == name);
            if (connection == null)
            {
                connection = new ConnectionModel { ConnectionName = name, Host = SshHost, Port = SshPort, UserName = SshUser, Password = SshPassword, RootPassword = RootPassword };
                repository.AddItem(connection);
            }
            return connection;
        }

        /// <summary>
        /// Opens the device page of the local server from the connections list.
        /// </summary>
        public static Phone.Phone OpenDevice()
        {
            var phone = Home();
            LocalConnection();
            ((DevicesPageViewModel)phone.Page.BindingContext).RepeatAsync().Wait();
            // the page may reload its list meanwhile, so the row is tapped once it stands
            Assert.True(phone.WaitFor(() =>
            {
                try
                {
                    phone.Tap("[row] local server");
                    return true;
                }
                catch (InvalidOperationException)
                {
                    return false;
                }
            }), phone.Screen());
            Assert.True(phone.WaitFor(() => phone.Page.Title == "local server"), phone.Screen());
            return phone;
        }
    }
}
