/*
 * Tests the Docker screens by setting up state on the server over a separate SSH connection,
 * driving the app to it, and checking both the screen and docker's own output. Sh and Lines share
 * one static SshClient, which connects on first use and again whenever the connection has dropped.
 * The docker queries ask for --format output with "::" between fields, so each line splits into
 * its fields. Tests that create images, containers, volumes or logins undo them in finally blocks,
 * so a failed assertion still leaves the server as it was. NextToast needs a snapshot of
 * ShownMessages.Recent taken by the caller before the action.
 */
using System;
using System.Linq;
using DockerClient.Core.ViewModels.Futures.Docker;
using DockerClient.Mobile.Views.Pages.Futures.Docker;
using DockerClient.Mobile.Views.Pages.Futures.Docker.Containers;
using DockerClient.Mobile.Views.Pages.Futures.Docker.Images;
using DockerClient.Mobile.Views.Pages.Futures.Docker.Networks;
using DockerClient.Mobile.Views.Pages.Futures.Docker.Registry;
using DockerClient.Mobile.Views.Pages.Futures.Docker.Volumes;
using LinuxParser.Dockers;
using LinuxParser.Exceptions;
using Renci.SshNet;
using Xamarin.CommunityToolkit.Helpers;
using Xunit;

namespace DockerClient.Tests
{
    /// <summary>
    /// The Docker screens from the device page, against the local SSH server's docker. Each test makes
    /// the images, containers and volumes it changes, under names of its own, and removes them.
    /// </summary>
    public class DockerTests
    {
        /// <summary>
        /// Static so every test in the class shares one connection; Sh replaces it when it is null
        /// or no longer connected.
        /// </summary>
        private static SshClient _ssh;

        /// <summary>
        /// Runs a shell command on the server as the test user, apart from the app; errors are ignored.
        /// </summary>
        private static string Sh(string command)
        {
            if (_ssh == null || !_ssh.IsConnected)
            {
                _ssh = new SshClient(TestPhone.SshHost, TestPhone.SshPort, TestPhone.SshUser, TestPhone.SshPassword);
                _ssh.Connect();
            }
            // RunCommand waits for the command to end; Result is its standard output only, so
            // docker's error text on standard error never reaches the caller.
            return _ssh.RunCommand(command).Result;
        }

        private static string[] Lines(string command)
        {
            // Empty entries are dropped, so the output's trailing newline adds no blank line and
            // empty output yields no lines at all.
            return Sh(command).Split('\n', StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Starts a container in the background: its short id and the name docker gave it.
        /// </summary>
        private static (string, string) Run(string image)
        {
            // docker run -d prints the full container id; its first 12 characters are the short id
            // that docker ps shows, so the prefix match below can find it.
            var id = Sh("docker run -d " + image).Trim().Substring(0, 12);
            // A line such as "abc123def456::quirky_name" splits into id and generated name; Single
            // fails if no container, or more than one, matches.
            return (id, Lines("docker ps -a --format '{{.ID}}::{{.Names}}'").Single(l => l.StartsWith(id)).Split("::")[1]);
        }

        private static Phone.Phone OpenDocker()
        {
            var phone = TestPhone.OpenDevice();
            Assert.True(phone.WaitForText("Docker"), phone.Screen());
            phone.Tap("Docker");
            // The expected title is docker --version output with its "Docker version" prefix
            // removed and trimmed, so the check follows the server's own docker.
            var version = Sh("docker --version").Replace("Docker version", "").Trim();
            Assert.True(phone.WaitFor(() => phone.Page is DockerPage && phone.Page.Title == version), phone.Screen());
            return phone;
        }

        /// <summary>
        /// The toast shown after the given ones, waiting for it.
        /// </summary>
        private static string NextToast(Phone.Phone phone, string[] before)
        {
            // Waits until the list differs from the snapshot in any way, then takes its last
            // entry; a snapshot taken after the action would wait for a further toast instead.
            Assert.True(phone.WaitFor(() => !ShownMessages.Recent.SequenceEqual(before)), phone.Screen());
            return ShownMessages.Recent.Last();
        }

        [Fact]
        public void OverviewListsImagesAndContainersAndOpensItsPages()
        {
            var phone = OpenDocker();

            var screen = phone.Screen();
            // Each row must contain "[item] " plus the repository and two spaces, and end with two
            // spaces plus the size, so a repository cannot match a longer name that starts with
            // it.
            foreach (var image in Lines("docker images --format '{{.Repository}}::{{.Size}}'").Select(l => l.Split("::")))
                Assert.Contains(screen.Split('\n'), l => l.Contains($"[item] {image[0]}  ") && l.EndsWith("  " + image[1]));

            phone.Tap("[tab] Containers");
            Assert.True(phone.WaitForText("[tab •] Containers"), phone.Screen());
            screen = phone.Screen();
            // The state "running" must show as [Running]; every other state is expected as
            // [Exited].
            foreach (var container in Lines("docker ps -a --format '{{.Names}}::{{.State}}::{{.Size}}'").Select(l => l.Split("::")))
                Assert.Contains(screen.Split('\n'), l => l.Contains($"[item] {container[0]}  {container[2]}  [{(container[1] == "running" ? "Running" : "Exited")}]  "));

            // Each menu choice is opened and then left with Back; waiting for DockerPage again
            // makes the menu reachable for the next choice.
            foreach (var (choice, page) in new[] { ("Networks", typeof(NetworksPage)), ("Volumes", typeof(VolumesPage)), ("Authorize", typeof(DockerLoginPage)), ("Registry", typeof(RegistryListPage)) })
            {
                phone.Tap("docker_menu");
                Assert.True(phone.WaitForDialog(), phone.Screen());
                phone.Answer(choice);
                Assert.True(phone.WaitFor(() => phone.Page.GetType() == page), phone.Screen());
                phone.Back();
                Assert.True(phone.WaitFor(() => phone.Page is DockerPage), phone.Screen());
            }

            phone.Tap("search_image");
            Assert.True(phone.WaitFor(() => phone.Page is SearchImagesPage), phone.Screen());
        }

        [Fact]
        public void ImageRunsWithOptionsAndIsDeleted()
        {
            Sh("docker pull redis");
            // Started() below finds the container by this id in docker's Image column, and the
            // finally cleanup greps for the same id.
            var id = Lines("docker images --format '{{.ID}}::{{.Repository}}'").Single(l => l.EndsWith("::redis")).Split("::")[0];
            try
            {
                var phone = OpenDocker();
                phone.Tap("[item] redis");
                Assert.True(phone.WaitFor(() => phone.Page is DockerImageDetailPage && phone.Page.Title == "redis:latest"), phone.Screen());
                Assert.True(phone.WaitForText("linux amd64 "), phone.Screen());

                var checks = Phone.Phone.FindAll<Xamarin.Forms.CheckBox>(phone.Page).ToList();
                // All checkboxes on the detail page are set inside Phone.Phone.Run, the same
                // wrapper Close uses for navigation.
                Phone.Phone.Run(() => checks.ForEach(c => c.IsChecked = true));
                phone.Type("Network", "host");
                phone.Tap("[button] Start");

                // daemon: it runs; network: host; delete after stop: gone once stopped
                string Started() => Lines("docker ps -a --format '{{.ID}}::{{.Image}}::{{.Networks}}::{{.State}}'").FirstOrDefault(l => l.Contains($"::{id}::host::running"));
                // Polls docker on the server until a container of this image is running on the
                // host network.
                Assert.True(phone.WaitFor(() => Started() != null), phone.Screen());
                var container = Started().Split("::")[0];
                Sh($"docker stop {container}");
                Assert.DoesNotContain(container, Sh("docker ps -a --format '{{.ID}}'"));

                phone.Tap("[button] Delete");
                Assert.True(phone.WaitFor(() => phone.Page is DockerPage), phone.Screen());
                // Back on the overview, the image row must disappear, and the image must also be
                // gone from the server.
                Assert.True(phone.WaitFor(() => !phone.Screen().Contains("[item] redis")), phone.Screen());
                Assert.DoesNotContain("redis", Sh("docker images --format '{{.Repository}}'"));
            }
            finally
            {
                // In this interpolated string "{{{{" becomes "{{", so docker receives '{{.ID}}
                // {{.Image}}'. Any container still using the image is stopped first, with xargs -r
                // skipping docker stop when grep finds none, and then the image is removed.
                Sh($"docker ps -a --format '{{{{.ID}}}} {{{{.Image}}}}' | grep {id} | cut -d' ' -f1 | xargs -r docker stop; docker rmi redis");
            }
        }

        [Fact]
        public void ContainerShowsItselfStopsAndIsDeleted()
        {
            Sh("docker pull nginx");
            // The words after the image replace its command, so "-g" and "daemon off;" are
            // expected among the texts on the detail page.
            var (id, name) = Run("nginx nginx -g 'daemon off;'");
            try
            {
                var phone = OpenDocker();
                phone.Tap("[tab] Containers");
                phone.Tap($"[item] {name}  ");
                // The page title is the container name with a leading slash, hence "/" + name.
                Assert.True(phone.WaitFor(() => phone.Page is DockerContainerDetailPage && phone.Page.Title == "/" + name), phone.Screen());
                var screen = phone.Screen();
                foreach (var text in new[] { id, "running", "nginx", "Created", "-g", "daemon off;" })
                    Assert.Contains(text, screen);

                // The snapshot is taken before the tap so that NextToast sees the toast this
                // delete causes.
                var before = ShownMessages.Recent.ToArray();
                phone.Tap("[button] Delete");
                Assert.Contains("You cannot remove a running container", NextToast(phone, before));
                // A refused delete leaves the detail page open.
                Assert.IsType<DockerContainerDetailPage>(phone.Page);

                phone.Tap("[button] Stop container");
                Assert.True(phone.WaitForText("exited"), phone.Screen());
                Assert.Contains($"{id}::exited", Sh("docker ps -a --format '{{.ID}}::{{.State}}'"));

                phone.Tap("[button] Delete");
                Assert.True(phone.WaitFor(() => phone.Page is DockerPage), phone.Screen());
                Assert.DoesNotContain(id, Sh("docker ps -a --format '{{.ID}}'"));
            }
            finally
            {
                // This runs after a successful delete too; errors about a missing container go
                // unseen, because Sh returns only standard output.
                Sh($"docker stop {id}; docker rm {id}");
            }
        }

        [Fact]
        public void LogsShowTheContainersOutput()
        {
            Sh("docker pull hello-world");
            // hello-world prints its message and exits, so cleanup needs only docker rm, with no
            // stop.
            var (id, name) = Run("hello-world");
            try
            {
                var phone = OpenDocker();
                phone.Tap("[tab] Containers");
                phone.Tap($"[item] {name}  ");
                Assert.True(phone.WaitFor(() => phone.Page is DockerContainerDetailPage && phone.Page.Title == "/" + name), phone.Screen());
                phone.Tap("[button] Logs");
                Assert.True(phone.WaitFor(() => phone.Page is ContainerLogsPage), phone.Screen());
                Assert.True(phone.WaitForText("Hello from Docker!"), phone.Screen());
            }
            finally
            {
                Sh($"docker rm {id}");
            }
        }

        [Fact]
        public void SearchFindsAndPullsAnImage()
        {
            // Removing busybox first makes the overview start without it, so only the pull below
            // can make it appear.
            Sh("docker rmi busybox");
            try
            {
                var phone = OpenDocker();
                Assert.DoesNotContain("[item] busybox", phone.Screen());
                phone.Tap("search_image");
                Assert.True(phone.WaitFor(() => phone.Page is SearchImagesPage), phone.Screen());
                phone.Type("Image", "busybox");
                phone.Tap("[tap]");
                Assert.True(phone.WaitForText("[item] busybox  Busybox base image."), phone.Screen());
                // a search that finds nothing leaves no results of the one before
                phone.Type("Image", "no-such-image-dt17");
                phone.Tap("[tap]");
                Assert.True(phone.WaitFor(() => !phone.Screen().Contains("[item] busybox")), phone.Screen());
                phone.Type("Image", "busybox");
                phone.Tap("[tap]");
                Assert.True(phone.WaitForText("[item] busybox  Busybox base image."), phone.Screen());

                phone.Tap("[item] busybox");
                Assert.True(phone.WaitForText("[button] get"), phone.Screen());
                phone.Tap("[button] get");
                // Polls the server's image list until the pull started by "get" has finished.
                Assert.True(phone.WaitFor(() => Sh("docker images --format '{{.Repository}}'").Contains("busybox")), phone.Screen());

                // The overview is opened afresh so that its list is loaded after the pull.
                phone = OpenDocker();
                Assert.Contains("[item] busybox", phone.Screen());
            }
            finally
            {
                Sh("docker rmi busybox");
            }
        }

        [Fact]
        public void NetworksListAndDetail()
        {
            var phone = OpenDocker();
            phone.Tap("docker_menu");
            Assert.True(phone.WaitForDialog(), phone.Screen());
            phone.Answer("Networks");
            Assert.True(phone.WaitFor(() => phone.Page is NetworksPage), phone.Screen());
            // Each network splits into id, name and driver; each row must show the name and driver
            // separated by two spaces.
            var networks = Lines("docker network ls --format '{{.ID}}::{{.Name}}::{{.Driver}}'").Select(l => l.Split("::")).ToList();
            foreach (var network in networks)
                Assert.True(phone.WaitForText($"[item] {network[1]}  {network[2]}"), phone.Screen());

            // Single requires exactly one network named host on the server.
            var host = networks.Single(n => n[1] == "host");
            phone.Tap("[item] host");
            Assert.True(phone.WaitFor(() => phone.Page is NetworkDetailPage && phone.Page.Title == "host"), phone.Screen());
            // The detail page must show the id that docker network ls printed for this network.
            Assert.True(phone.WaitForText(host[0]), phone.Screen());
            var screen = phone.Screen();
            foreach (var text in new[] { "Scope", "local", "Driver", "Created", "Attachable", "False" })
                Assert.Contains(text, screen);
        }

        [Fact]
        public void VolumesListAndDetail()
        {
            Sh("docker volume create dt11-vol");
            try
            {
                var phone = OpenDocker();
                phone.Tap("docker_menu");
                Assert.True(phone.WaitForDialog(), phone.Screen());
                phone.Answer("Volumes");
                Assert.True(phone.WaitFor(() => phone.Page is VolumesPage), phone.Screen());
                // The format builds the same "name  driver" text as the row, so each line is
                // searched as it stands.
                foreach (var volume in Lines("docker volume ls --format '{{.Name}}  {{.Driver}}'"))
                    Assert.True(phone.WaitForText($"[item] {volume}"), phone.Screen());

                phone.Tap("[item] dt11-vol");
                Assert.True(phone.WaitFor(() => phone.Page is VolumeDetailPage && phone.Page.Title == "dt11-vol"), phone.Screen());
                // The mountpoint is docker's location for a local volume of this name.
                Assert.True(phone.WaitForText("/var/lib/docker/volumes/dt11-vol/_data"), phone.Screen());
                var screen = phone.Screen();
                foreach (var text in new[] { "Driver", "local", "Created", "Labels", "Options" })
                    Assert.Contains(text, screen);
            }
            finally
            {
                Sh("docker volume rm dt11-vol");
            }
        }

        [Fact]
        public void LoginChecksFieldsAndCredentialsThenLogsOut()
        {
            // Authority keeps only the host and port of the registry URL, the form that docker
            // login and logout take here.
            var registry = new Uri(TestPhone.RegistryUrl).Authority;
            // Logging out first means the credentials checked at the end can only come from the
            // app's login.
            Sh($"docker logout {registry}");
            try
            {
                var phone = OpenDocker();
                phone.Tap("docker_menu");
                Assert.True(phone.WaitForDialog(), phone.Screen());
                phone.Answer("Authorize");
                Assert.True(phone.WaitFor(() => phone.Page is DockerLoginPage), phone.Screen());
                var vm = (DockerLoginPageViewModel)phone.Page.BindingContext;

                // empty fields are flagged and nothing is sent
                var before = ShownMessages.Recent.ToArray();
                phone.Tap("[button] Login");
                Assert.True(phone.WaitForText("[entry Password]  (invalid)"), phone.Screen());
                Assert.Contains("[entry Login]  (invalid)", phone.Screen());
                // Settle gives any delayed toast time to appear, so the equality below shows that
                // none was shown.
                phone.Settle();
                Assert.Equal(before, ShownMessages.Recent);

                phone.Type("Host", registry);
                phone.Type("Login", TestPhone.RegistryUser);
                // Prefixing the right password makes it wrong while the login name stays valid.
                phone.Type("Password", "wrong" + TestPhone.RegistryPassword);
                phone.Tap("[button] Login");
                Assert.Contains("incorrect username or password", NextToast(phone, before));

                before = ShownMessages.Recent.ToArray();
                phone.Type("Password", TestPhone.RegistryPassword);
                phone.Tap("[button] Login");
                // A good login ends the running state without any toast.
                Assert.True(phone.WaitFor(() => !vm.IsRunning), phone.Screen());
                Assert.Equal(before, ShownMessages.Recent);

                phone.Tap("Logout");
                Assert.Equal("You success logout", NextToast(phone, before));
                // the login above stored the registry's credentials
                Assert.StartsWith("Removing login credentials", Sh($"docker logout {registry}"));
            }
            finally
            {
                Sh($"docker logout {registry}");
            }
        }

        [Fact]
        public void StopAcceptsOnlyTheContainersOwnId()
        {
            var parser = new DockerParser();
            // The output is the same id followed by a newline, so the call passes without
            // throwing.
            parser.ContainerStop("a1b2c3d4e5f6\n", "a1b2c3d4e5f6");
            Assert.Throws<StopContainerException>(() => parser.ContainerStop("", "a1b2c3d4e5f6"));
            Assert.Throws<StopContainerException>(() => parser.ContainerStop("f6e5d4c3b2a1\n", "a1b2c3d4e5f6"));
        }
    }
}
