/*
 * Drives the app through the Phone test helper to the page of one device on the local SSH server.
 * It checks what that page shows against what the server itself reports, using commands such as
 * lsb_release and cat /etc/passwd run through the resolved ICommandExecutor. Open reaches the
 * loaded device page, and each phone test starts from it. Close pops a pushed page so the next
 * menu row can be tapped from the device page again. UptimeCountsWholeDays calls InformationParser
 * directly and needs no phone.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using DockerClient.Core.ViewModels;
using DockerClient.Core.ViewModels.Devices;
using DockerClient.Core.ViewModels.Futures;
using DockerClient.Core.ViewModels.Futures.Users;
using DockerClient.Mobile.Views.Controls;
using DockerClient.Mobile.Views.Pages;
using DockerClient.Mobile.Views.Pages.Futures;
using DockerClient.Mobile.Views.Pages.Futures.Docker;
using DockerClient.Mobile.Views.Pages.Futures.Users;
using LinuxParser;
using LinuxParser.os.Parsers;
using SupportLib.Extensions;
using Xamarin.Forms;
using Xunit;

namespace DockerClient.Tests
{
    /// <summary>
    /// Every waiting assertion passes phone.Screen() as its failure message, so a failed wait
    /// reports the screen as it then stood.
    /// </summary>
    public class DeviceTests
    {
        /// <summary>
        /// The device page once loaded (its menu shows when the system information came). As
        /// TestPhone.OpenDevice, but the row is tapped once it shows: the list loads again after
        /// the connections page appears, and may be hidden between the wait and the tap.
        /// </summary>
        private static Phone.Phone Open()
        {
            var phone = TestPhone.OpenDevice();
            Assert.True(phone.WaitForText("[tap] Users"), phone.Screen());
            return phone;
        }

        private static void Close(Phone.Phone phone)
        {
            // The false argument pops without animation; waiting for the "local server" title
            // makes sure the next tap lands on that page's menu rather than on the page being
            // left.
            Phone.Phone.Run(() => Shell.Current.Navigation.PopAsync(false));
            Assert.True(phone.WaitFor(() => phone.Page.Title == "local server"), phone.Screen());
        }

        [Fact]
        public void DevicePageShowsSystemChartsMenuAndAd()
        {
            var phone = Open();
            var vm = (DeviceDetailPageViewModel)phone.Page.BindingContext;
            // DeviceInfo is filled in after the page loads; reading Memory or DiskInfo before this
            // wait would meet null.
            Assert.True(phone.WaitFor(() => vm.DeviceInfo != null), phone.Screen());
            // The distribution text comes from the server itself, trimmed of its trailing newline,
            // so the check holds on whatever system the tests run against.
            var distro = TestPhone.Resolve<ICommandExecutor>().Execute("lsb_release -ds").Trim();
            var memory = vm.DeviceInfo.Memory;
            var disk = vm.DeviceInfo.DiskInfo;

            // Every later text check reads this one snapshot, taken once the screen has settled.
            var screen = phone.Settle();
            Assert.Contains(distro, screen);
            // The fields are not zero padded, e.g. "2 days 20:0:0", which \d+ accepts since it
            // takes one digit or more.
            Assert.Matches(@"^\d+ days \d+:\d+:\d+$", vm.DeviceInfo.Uptime);
            Assert.Contains(vm.DeviceInfo.Uptime, screen);
            Assert.True(memory.Used > 0 && memory.Used < memory.Total, $"{memory.Used} of {memory.Total}");
            Assert.True(disk.Used > 0 && disk.Available > 0, $"{disk.Used} {disk.Available}");
            // The charts are compared in page order, memory first and disk second, so the ordered
            // Assert.Equal calls below depend on that layout.
            var charts = Phone.Phone.FindAll<MemoryChart>(phone.Page).ToList();
            Assert.Equal(new[] { memory.Used, disk.Used }, charts.Select(c => c.UsedMemory));
            // Memory free is derived as Total minus Used, while disk free is the Available figure
            // as reported.
            Assert.Equal(new[] { memory.Total - memory.Used, disk.Available }, charts.Select(c => c.FreeMemory));
            // For example, Used 500000 of Total 2000000 gives 100*500000/2000000 = 25, so the
            // screen must contain "25%".
            Assert.Contains($"{100 * memory.Used / memory.Total}%", screen);
            Assert.Contains($"All memory: {memory.Total.FileSize()} Mb", screen);
            Assert.Contains($"Used memory: {memory.Used.FileSize()} Mb", screen);
            Assert.Contains($"Free memory: {memory.FreeActual.FileSize()} Mb", screen);
            // The disk total is shown as Used plus Available, so that sum is the expected text.
            Assert.Contains($"All memory: {(disk.Used + disk.Available).FileSize()} Mb", screen);
            // the store answers unpaid: the banner shows
            Assert.Contains("[ad banner]", screen);

            phone.Tap("Docker");
            Assert.True(phone.WaitFor(() => phone.Page is DockerPage), phone.Screen());
            Close(phone);
            phone.Tap("SFTP");
            Assert.True(phone.WaitFor(() => phone.Page is SftpPage), phone.Screen());
            Close(phone);
            phone.Tap("Users");
            Assert.True(phone.WaitFor(() => phone.Page is UsersPage), phone.Screen());
        }

        [Fact]
        public void UptimeCountsWholeDays()
        {
            var parser = new InformationParser();

            // The start time is 5 h 6 min 7 s before now, so the text is "0 days 5:6:7": whole
            // days first, then hours, minutes and seconds.
            Assert.Equal("0 days 5:6:7", parser.UpTime(DateTime.Now - new TimeSpan(0, 5, 6, 7)));
            Assert.Equal("2 days 20:0:0", parser.UpTime(DateTime.Now - new TimeSpan(2, 20, 0, 0)));
        }

        [Fact]
        public void ExecuteCommandShowsOutputAsUserAndRootAndErrors()
        {
            var phone = Open();
            phone.Tap("[toolbar] command");
            Assert.True(phone.WaitFor(() => phone.Page is ExecuteCommandPage), phone.Screen());
            var vm = (ExecuteCommandPageViewModel)phone.Page.BindingContext;

            // $(id -un) expands on the server to the name of the user running the command, so the
            // output shows which account executed it.
            phone.Type("Enter command", "echo dc9-$(id -un)");
            phone.Tap("Execute command");
            Assert.True(phone.WaitForText($"dc9-{TestPhone.SshUser}"), phone.Screen());

            // "[ ]" is the unchecked root checkbox; once tapped it shows as "[x]", which is the
            // label used later to turn root off again.
            phone.Tap("[ ]");
            Assert.True(vm.ExecuteAsRoot);
            phone.Tap("Execute command");
            Assert.True(phone.WaitForText("dc9-root"), phone.Screen());

            phone.Tap("[x]");
            // ls on a missing path writes only to standard error, so this step checks that error
            // output reaches the page too.
            phone.Type("Enter command", "ls /dc9-missing");
            phone.Tap("Execute command");
            Assert.True(phone.WaitForText("cannot access '/dc9-missing'"), phone.Screen());
        }

        [Fact]
        public void TerminalRunsCommandIntoThePage()
        {
            var phone = Open();
            phone.Tap("[toolbar] terminal");
            Assert.True(phone.WaitFor(() => phone.Page is TerminalPage), phone.Screen());

            // $((6*7)) is shell arithmetic, so "dc9-42" appears only if a shell really ran the
            // command.
            phone.Type("[entry", "echo dc9-$((6*7))");
            phone.Tap("[button] test");

            // The terminal's output is checked through the scripts the page ran: one of them must
            // call term.write with the result.
            Assert.True(phone.WaitFor(() => phone.Scripts.Any(s => s.Contains("term.write(") && s.Contains("dc9-42"))), phone.Screen());
            Assert.Contains("js> ", phone.Screen());
        }

        [Fact]
        public void UsersListsPasswdAndShowsDetail()
        {
            var phone = Open();
            phone.Tap("Users");
            Assert.True(phone.WaitFor(() => phone.Page is UsersPage), phone.Screen());
            var vm = (UsersPageViewModel)phone.Page.BindingContext;
            // Each passwd line splits on ':' into name, password, uid, gid, full name, home and
            // shell, indexes 0 to 6.
            var passwd = TestPhone.Resolve<ICommandExecutor>().Execute("cat /etc/passwd")
                .Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.Split(':')).ToList();
            Assert.True(phone.WaitFor(() => vm.Users != null), phone.Screen());

            Assert.Equal(passwd.Select(f => f[0]), vm.Users.Select(u => u.UserName));
            Assert.Contains($"[row] {TestPhone.SshUser}", phone.Screen());

            // Picks the first account whose full-name field is neither empty nor equal to its
            // login, so the Full name value cannot be confused with the user name.
            var account = passwd.First(f => f[4] != "" && f[4] != f[0]);
            phone.Tap($"[row] {account[0]}");
            Assert.True(phone.WaitFor(() => phone.Page is UserDetailPage && phone.Page.Title == account[0]), phone.Screen());
            Assert.True(phone.WaitForText("Login shell"), phone.Screen());
            // Labels and values sit on separate lines; collapsing whitespace to single spaces lets
            // one Contains check both their pairing and their order.
            var screen = Regex.Replace(phone.Screen(), @"\s+", " ");
            Assert.Contains($"User name {account[0]} Full name {account[4]} Home directory {account[5]} Login shell {account[6]}", screen);
        }
    }
}
