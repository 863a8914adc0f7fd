/*
 * Tests the registry list, edit and detail pages against the local server and a test registry
 * whose address and credentials come from TestPhone. OpenList sets the local connection, pushes
 * the registry page and waits until it has started loading, so every test begins from a list that
 * will fill. Saved credentials are added straight to the resolved repository with Saved and
 * removed by name in finally blocks through DeleteAll, so a failing test leaves no entry behind.
 * Private-registry login is gated: without pro it stops at a dialog and saves nothing; after
 * PaidStore.BuyPro it saves only once the registry accepts the password.
 */
using System.Linq;
using DockerClient.Core;
using DockerClient.Core.Enums;
using DockerClient.Core.Models;
using DockerClient.Core.Repository;
using DockerClient.Core.ViewModels.Futures.Docker.Registry;
using LinuxParser;
using Xam.UI.Core.Interfaces;
using Xunit;

namespace DockerClient.Tests
{
    public class RegistryTests
    {
        /// <summary>
        /// Resolved again on every use, so the latest registered repository is always the one read.
        /// </summary>
        private static IRepository<RegistryCred> Registries => TestPhone.Resolve<IRepository<RegistryCred>>();

        /// <summary>
        /// The registry list, as Docker → menu → Registry opens it on the local server.
        /// </summary>
        private static Phone.Phone OpenList()
        {
            var phone = TestPhone.Home();
            TestPhone.Resolve<ICommandExecutor>();
            MemoryStorage.SetData(TestPhone.LocalConnection());
            // Pushes the page inside Phone.Phone.Run instead of tapping through the Docker menu.
            Phone.Phone.Run(() => TestPhone.Resolve<INavigationService>().Push(PageEnum.DockerRegistry));
            Assert.True(phone.WaitFor(() => phone.Page.Title == "Registry list"), phone.Screen());
            // the list loads a moment after it appears, as a user sees it; a page opened before that comes back to it unloaded
            Assert.True(phone.WaitFor(() => ((RegistryListPageViewModel)phone.Page.BindingContext).IsLoadDataStarted), phone.Screen());
            return phone;
        }

        /// <summary>
        /// Builds a private-registry entry with the test registry's host and credentials and stores
        /// it; the caller must remove it by name.
        /// </summary>
        private static RegistryCred Saved(string name)
        {
            var registry = new RegistryCred { Name = name, Host = TestPhone.RegistryUrl, Username = TestPhone.RegistryUser, Password = TestPhone.RegistryPassword, RegistryType = RegistryType.Privatyregistry };
            Registries.AddItem(registry);
            return registry;
        }

        /// <summary>
        /// Calls phone.Screen() for its effect before Items is read. FindIndex gives -1 when no row
        /// with a menu contains the text, so 0 means not found; a match at index 2 gives row 3.
        /// </summary>
        private static int Row(Phone.Phone phone, string text)
        {
            phone.Screen();
            return phone.Items.FindIndex(i => i.Menu != null && i.Text.Contains(text)) + 1;
        }

        /// <summary>
        /// Copies the matches with ToList before deleting, so the repository is not changed while
        /// it is enumerated, and removes every entry with that name, duplicates included.
        /// </summary>
        private static void DeleteAll(string name)
        {
            foreach (var registry in Registries.Items().Where(r => r.Name == name).ToList())
                Registries.Delete(registry);
        }

        [Fact]
        public void RegistryListShowsEmptyStateEditsAndDeletes()
        {
            var phone = OpenList();
            // With no saved registries the list shows "Connect to server", which opens the edit
            // page.
            Assert.True(phone.WaitForText("Connect to server"), phone.Screen());
            phone.Tap("Connect to server");
            Assert.True(phone.WaitFor(() => phone.Page.BindingContext is RegistryEditPageViewModel), phone.Screen());
            phone.Back();

            Saved("list test");
            try
            {
                // Reopens the list so it loads again and picks up the entry just saved.
                phone = OpenList();
                Assert.True(phone.WaitForText("list test"), phone.Screen());
                phone.Menu(Row(phone, "list test"), "Edit");
                Assert.True(phone.WaitForText("[entry Host] " + TestPhone.RegistryUrl), phone.Screen());
                Assert.Contains("(•) Private registry", phone.Screen());
                phone.Back();

                Assert.True(phone.WaitForText("list test"), phone.Screen());
                phone.Menu(Row(phone, "list test"), "Delete");
                // Waits for the row to leave the screen, then checks that the repository dropped
                // the entry too.
                Assert.True(phone.WaitFor(() => !phone.Screen().Contains("list test")), phone.Screen());
                Assert.DoesNotContain(Registries.Items(), r => r.Name == "list test");
            }
            finally
            {
                DeleteAll("list test");
            }
        }

        [Fact]
        public void RegistryEditFlagsEmptyFieldsAndStopsAtDockerHubAndProCheck()
        {
            var phone = OpenList();
            // The count taken before editing shows at the end that nothing was saved.
            var count = Registries.Count();
            // Runs the Select command with "add_new" directly; the new form starts on Docker Hub
            // with no Host entry.
            Phone.Phone.Run(() => ((RegistryListPageViewModel)phone.Page.BindingContext).Select.Execute("add_new"));
            Assert.True(phone.WaitForText("Docker Hub"), phone.Screen());
            var vm = (RegistryEditPageViewModel)phone.Page.BindingContext;
            Assert.DoesNotContain("[entry Host]", phone.Screen());

            phone.Tap("Login");
            // Empty Name, Login and Password are flagged, while the hidden Host stays valid.
            Assert.True(phone.WaitFor(() => !vm.Name.IsValid && !vm.Login.IsValid && !vm.Password.IsValid), phone.Screen());
            Assert.True(vm.Host.IsValid);

            phone.Type("Name", "edit test");
            phone.Type("Login", TestPhone.RegistryUser);
            phone.Type("Password", TestPhone.RegistryPassword);
            phone.Tap("Login");
            // the screen lists these toasts before the toolkit's messages, so older messages can hide it
            Assert.True(phone.WaitFor(() => Acr.UserDialogs.UserDialogs.RecentToasts.LastOrDefault() == "Not supported in current release"), phone.Screen());

            // Choosing Private registry shows the Host entry; logging in with it empty flags only
            // the host.
            phone.Tap("Private registry");
            Assert.Contains("[entry Host]", phone.Screen());
            phone.Tap("Login");
            Assert.True(phone.WaitFor(() => !vm.Host.IsValid), phone.Screen());
            phone.Type("Host", TestPhone.RegistryUrl);
            phone.Tap("Login");
            // With every field filled and no pro, Login stops at the pro dialog; after OK the same
            // view model stays shown and the registry count is unchanged.
            Assert.True(phone.WaitForDialog(), phone.Screen());
            Assert.Contains("For pro version!", phone.Dialog.Text);
            phone.Answer("OK");
            Assert.True(phone.WaitFor(() => !vm.IsRunning), phone.Screen());
            Assert.Same(vm, phone.Page.BindingContext);
            Assert.Equal(count, Registries.Count());
        }

        [Fact]
        public void RegistryLoginBehindProSavesOnlyWithRightPassword()
        {
            var phone = TestPhone.Home();
            PaidStore.BuyPro(phone);
            try
            {
                phone = OpenList();
                Phone.Phone.Run(() => ((RegistryListPageViewModel)phone.Page.BindingContext).Select.Execute("add_new"));
                Assert.True(phone.WaitForText("Docker Hub"), phone.Screen());
                var vm = (RegistryEditPageViewModel)phone.Page.BindingContext;
                phone.Tap("Private registry");
                phone.Type("Name", "login test");
                phone.Type("Host", TestPhone.RegistryUrl);
                phone.Type("Login", TestPhone.RegistryUser);
                phone.Type("Password", "wrong");
                phone.Tap("Login");
                // A wrong password shows an "Unauthorized" toast and leaves nothing saved.
                Assert.True(phone.WaitForText("[toast] Unauthorized"), phone.Screen());
                Assert.True(phone.WaitFor(() => !vm.IsRunning));
                Assert.DoesNotContain(Registries.Items(), r => r.Name == "login test");

                phone.Type("Password", TestPhone.RegistryPassword);
                phone.Tap("Login");
                // The right password returns to the list with the new row, and the stored entry
                // keeps the host and the private type.
                Assert.True(phone.WaitFor(() => phone.Page.Title == "Registry list" && phone.Screen().Contains("login test")), phone.Screen());
                var saved = Registries.Items().Single(r => r.Name == "login test");
                Assert.Equal(TestPhone.RegistryUrl, saved.Host);
                Assert.Equal(RegistryType.Privatyregistry, saved.RegistryType);
            }
            finally
            {
                PaidStore.Free();
                DeleteAll("login test");
            }
        }

        [Fact]
        public void RegistryDetailAuthorizesServerListsTagsAndPullsFromManifest()
        {
            var host = TestPhone.RegistryUrl.Split("://")[1].TrimEnd('/');
            TestPhone.Home();
            // Shell commands on the server run through this executor, both to check images and for
            // cleanup.
            var ssh = TestPhone.Resolve<ICommandExecutor>();
            Saved("detail test");
            try
            {
                var phone = OpenList();
                Assert.True(phone.WaitForText("detail test"), phone.Screen());
                phone.Tap("detail test");
                // The detail page lists the registry's repositories, and the title is the saved
                // entry's name.
                Assert.True(phone.WaitForText("demo/hello"), phone.Screen());
                Assert.Equal("detail test", phone.Page.Title);

                // Authorizing asks first; after "Yes" the page reports "Login success!", and the
                // finally block logs the server out of the registry again.
                phone.Tap("Authorize server");
                Assert.True(phone.WaitForDialog(), phone.Screen());
                Assert.Contains("Authorize this server?", phone.Dialog.Text);
                phone.Answer("Yes");
                Assert.True(phone.WaitForText("Login success!"), phone.Screen());

                // Opening the repository lists its tags; the "latest" tag opens the manifest,
                // which shows the architecture.
                phone.Tap("demo/hello");
                Assert.True(phone.WaitForText("1.0"), phone.Screen());
                phone.Tap("latest");
                Assert.True(phone.WaitFor(() => phone.Page.BindingContext is RegistryManifestPageViewModel && phone.Screen().Contains("amd64")), phone.Screen());
                Assert.Contains("demo/hello", phone.Screen());

                // a registry given without its closing slash, and an image not there before, pull all the same
                Assert.True(new LinuxParser.Dockers.Docker(ssh).Image.Pull("demo/hello:latest", host));
                // Removes the image just pulled, so "Get" has to pull it again for the next check
                // to pass.
                ssh.Execute($"docker rmi {host}/demo/hello:latest");
                phone.Tap("Get");
                // Polls the server's image list for "host/demo/hello:latest".
                Assert.True(phone.WaitFor(() => ssh.Execute("docker images --format '{{.Repository}}:{{.Tag}}'").Contains(host + "/demo/hello:latest")), phone.Screen());
            }
            finally
            {
                DeleteAll("detail test");
                // The cleanup commands run in their own try, because they can throw when there is
                // no image to remove.
                try
                {
                    ssh.Execute($"docker rmi {host}/demo/hello:latest; docker logout {host}");
                }
                catch (System.Exception)
                {
                    // nothing was pulled
                }
            }
        }
    }
}
