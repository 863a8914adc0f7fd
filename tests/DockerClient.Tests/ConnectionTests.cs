/*
 * Drives the app's connection screens end to end through the console phone, and through
 * SshClientService directly. Tests tap and type by the text the screen shows, then wait for text
 * or a page type before asserting, with the screen dump as the failure message. Connections go to
 * a live SSH server given by TestPhone's host, port, user and password. The connection repository
 * and the known-hosts file persist between tests, so tests that save a connection delete it again
 * and the test that edits known hosts restores it. AddPage and Fill are the usual way into a
 * filled-in DeviceEditPage.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using DockerClient.Core.Models;
using DockerClient.Core.Repository;
using DockerClient.Core.SSH;
using DockerClient.Core.ViewModels.Devices;
using DockerClient.Mobile.Views.Pages.Devices;
using Newtonsoft.Json;
using Xam.UI.AttachedProperties;
using Xamarin.Forms;
using Xunit;

namespace DockerClient.Tests
{
    public class ConnectionTests
    {
        /// <summary>
        /// The home page shows one of two labels for adding (the emptied list in the first test
        /// shows Connect to server), so whichever is on screen is tapped.
        /// </summary>
        private static Phone.Phone AddPage()
        {
            var phone = TestPhone.Home();
            phone.Tap(phone.Screen().Contains("Add connection") ? "Add connection" : "Connect to server");
            Assert.True(phone.WaitFor(() => phone.Page is DeviceEditPage), phone.Screen());
            return phone;
        }

        /// <summary>
        /// Fields are found by their screen text, so these strings must match the edit page's
        /// labels as they stand; the password field is matched by its rendered line.
        /// </summary>
        private static void Fill(Phone.Phone phone, string name, string password)
        {
            phone.Type("Connection name", name);
            phone.Type("Hot:", TestPhone.SshHost);
            phone.Type("Port", TestPhone.SshPort.ToString());
            phone.Type("Login", TestPhone.SshUser);
            phone.Type("[entry Password]", password);
        }

        [Fact]
        public void ConnectionsListAddEditDeleteOpen()
        {
            var repository = TestPhone.Resolve<IRepository<ConnectionModel>>();
            repository.ClearAll();
            var phone = TestPhone.Home();
            ((DevicesPageViewModel)phone.Page.BindingContext).RepeatAsync().Wait();
            // After ClearAll and a waited RepeatAsync on the page's view model, the empty list
            // must offer Connect to server instead of rows.
            Assert.True(phone.WaitForText("Connect to server"), phone.Screen());

            phone = AddPage();
            Fill(phone, "added", TestPhone.SshPassword);
            phone.Tap("Save");
            Assert.True(phone.WaitForText("[row] added"), phone.Screen());

            // Restart checks that the saved connection survives a new start of the app.
            phone = TestPhone.Restart();
            Assert.True(phone.WaitForText("[row] added"), phone.Screen());

            // FindIndex gives a zero-based position in phone.Items and Menu gets that plus one, so
            // a row at index 2 is passed as 3.
            phone.Menu(phone.Items.FindIndex(i => i.Text.Contains("[row] added")) + 1, "Edit");
            Assert.True(phone.WaitFor(() => phone.Page is DeviceEditPage), phone.Screen());
            phone.Type("Connection name", "edited");
            phone.Tap("Save");
            Assert.True(phone.WaitForText("[row] edited"), phone.Screen());
            // The repository is resolved again after the restart; Single also fails if editing
            // added a second connection instead of renaming.
            Assert.Equal("edited", TestPhone.Resolve<IRepository<ConnectionModel>>().Items().Single().ConnectionName);

            // Tapping the row opens the connection's own page, titled with its name.
            phone.Tap("[row] edited");
            Assert.True(phone.WaitFor(() => phone.Page.Title == "edited"), phone.Screen());

            phone = TestPhone.Home();
            phone.Menu(phone.Items.FindIndex(i => i.Text.Contains("[row] edited")) + 1, "Delete");
            Assert.True(phone.WaitFor(() => !phone.Screen().Contains("[row] edited")), phone.Screen());
            Assert.Empty(TestPhone.Resolve<IRepository<ConnectionModel>>().Items());
        }

        [Fact]
        public void ConnectionEditValidatesAndTestsTheConnection()
        {
            var phone = AddPage();
            // The first Entry on the page is held to check the IsValid attached property on it.
            var name = Phone.Phone.FindAll<Entry>(phone.Page).First();
            // Typing x and then clearing it leaves the name empty after an edit, which must make
            // it invalid.
            phone.Type("Connection name", "x");
            phone.Type("Connection name", "");
            Assert.False(IsValid.GetIsValid(name));

            // With an empty form the test must not connect: the Login field is marked invalid and
            // no result appears, and Settle(600) gives the page time to react since an absence
            // cannot be waited for.
            phone.Tap("Test connection");
            phone.Settle(600);
            Assert.Contains("[entry Login]  (invalid)", phone.Screen());
            Assert.DoesNotContain("Connection to host", phone.Screen());

            Fill(phone, "tested", "wrong password");
            phone.Tap("Test connection");
            // A wrong password reaches the server and the server's refusal is shown.
            Assert.True(phone.WaitForText("Permission denied"), phone.Screen());

            phone.Type("[entry Password]", TestPhone.SshPassword);
            phone.Tap("Test connection");
            Assert.True(phone.WaitForText("Connection to host success"), phone.Screen());
            // The successful test also leaves the name field valid again.
            Assert.True(IsValid.GetIsValid(name));

            // the server's key is kept at the first connection; another key for it later is refused
            var kept = File.ReadAllText(KnownHosts.FilePath);
            Assert.Contains($"[{TestPhone.SshHost}]:{TestPhone.SshPort} ", kept);
            try
            {
                // Group 1 keeps the port, key type and following space; the next eight characters
                // are overwritten so the stored key no longer matches the server's.
                File.WriteAllText(KnownHosts.FilePath, Regex.Replace(kept, @"(\]:\d+ \S+ )\S{8}", "${1}AAAAAAAA"));
                phone.Tap("Test connection");
                Assert.True(phone.WaitForText("Host key could not be verified"), phone.Screen());
            }
            finally
            {
                // Restored even when an assert fails, so later tests can still connect to the
                // server.
                File.WriteAllText(KnownHosts.FilePath, kept);
            }

            phone.Tap("Save");
            Assert.True(phone.WaitForText("[row] tested"), phone.Screen());
            var repository = TestPhone.Resolve<IRepository<ConnectionModel>>();
            // Removed so the shared repository is left as this test found it.
            repository.Delete(repository.Items().Single(c => c.ConnectionName == "tested"));
        }

        [Fact]
        public void ConnectionTestOfTheServiceConnects()
        {
            TestPhone.Home();
            var service = TestPhone.Resolve<SshClientService>();
            var model = new ConnectionModel { Host = TestPhone.SshHost, Port = TestPhone.SshPort, UserName = TestPhone.SshUser, Password = "wrong password" };
            // ThrowsAny accepts any exception type, so this holds whatever TestConnect throws for
            // the refused login.
            Assert.ThrowsAny<Exception>(() => service.TestConnect(model));

            model.Password = TestPhone.SshPassword;
            service.TestConnect(model);
            service.SetData(model);
            // echo adds a newline, hence ok followed by \n.
            Assert.Equal("ok\n", service.ExecuteCommand("echo ok").Result);
        }

        [Fact]
        public void QrExportShowsTheConnection()
        {
            var phone = AddPage();
            Fill(phone, "shared", TestPhone.SshPassword);
            phone.Tap("Share");
            Assert.True(phone.WaitForText("[qr]"), phone.Screen());

            var qr = Phone.Phone.FindAll<ZXing.Net.Mobile.Forms.ZXingBarcodeImageView>(phone.Page).Single();
            // The barcode's value is the ConnectionModel as JSON.
            Assert.Equal("shared", JsonConvert.DeserializeObject<ConnectionModel>(qr.BarcodeValue).ConnectionName);
            // Modules is set only when the value could be encoded in the barcode format.
            Assert.NotNull(qr.Modules);
            Assert.Contains($"Name: shared, host: {TestPhone.SshHost}, port: {TestPhone.SshPort}, user: {TestPhone.SshUser}", phone.Screen());
        }

        [Fact]
        public void QrScanFillsTheForm()
        {
            var phone = AddPage();
            phone.Tap("Scan");
            Assert.True(phone.WaitForText("[camera scanning]"), phone.Screen());

            // Text that is not a connection shows Wrong QR code and the camera goes back to
            // scanning.
            Assert.True(phone.Scan("not a connection"));
            Assert.True(phone.WaitForText("Wrong QR code"), phone.Screen());
            Assert.True(phone.WaitForText("[camera scanning]"), phone.Screen());

            // Id 5 is set on purpose: the form must take the scanned fields but end with Id 0.
            var scanned = new ConnectionModel { Id = 5, ConnectionName = "scanned", Host = TestPhone.SshHost, Port = TestPhone.SshPort, UserName = TestPhone.SshUser };
            Assert.True(phone.Scan(JsonConvert.SerializeObject(scanned)));
            Assert.True(phone.WaitFor(() => phone.Page is DeviceEditPage), phone.Screen());
            var model = ((DeviceEditPageViewModel)phone.Page.BindingContext).Model;
            Assert.Equal(("scanned", 0), (model.ConnectionName, model.Id));
            Assert.Contains("[entry Connection name] scanned", phone.Screen());
        }
    }
}
