/*
 * Exercises the SFTP browser against the local SSH server through a simulated phone, and uses
 * shell commands run on the same server through ICommandExecutor to prepare files and check the
 * results. OpenBox creates a uniquely named folder under $HOME, runs a setup command inside it and
 * browses there; each test removes that folder with rm -rf in a finally block. Browse taps one
 * path segment at a time, and Loaded is the readiness check each step waits for, combining title,
 * view model state and rendered file views. Row, More and Answer drive row menus and dialogs, with
 * a null answer used to cancel. One test calls the file repository's ChangePath directly, without
 * the UI.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DockerClient.Core.ViewModels.Futures;
using DockerClient.Core.ViewModels.Futures.Sftp;
using DockerClient.Mobile.Views.Controls;
using DockerClient.Mobile.Views.Pages.Futures;
using FileViewer.Core;
using FileViewer.Core.Interfaces;
using LinuxParser;
using SupportLib.Enums;
using Xamarin.Essentials;
using Xunit;

namespace DockerClient.Tests
{
    /// <summary>
    /// The SFTP browser and its file actions, on the test user's files of the local SSH server;
    /// each test works in a folder of its own under the user's home and removes it.
    /// </summary>
    public class SftpTests
    {
        [Fact]
        public void BrowseOpensRootEntersFoldersGoesBackAndExits()
        {
            var phone = OpenSftp();
            // The home folder is read from the server shell, not assumed.
            var home = Sh("echo $HOME").Trim();
            Listed(phone, "/");

            Browse(phone, home);
            Listed(phone, home);

            // back climbs one folder at a time, the folder left shown in its parent, and stays on "/"
            phone.Back();
            // Back climbs to the parent, which must list the folder just left as a folder item.
            Assert.True(phone.WaitFor(() => Loaded(phone, Parent(home))), phone.Screen());
            Listed(phone, Parent(home));
            Assert.Contains(Vm(phone).Items, f => f.Path == home && f.IsFolder);
            // For home "/home/u": the first Back has shown "/home", the loop goes back once to
            // "/", and the Back after the loop must stay on "/".
            for (var folder = Parent(home); folder != "/"; folder = Parent(folder))
            {
                phone.Back();
                Assert.True(phone.WaitFor(() => Loaded(phone, Parent(folder))), phone.Screen());
            }
            phone.Back();
            Assert.True(phone.WaitFor(() => Loaded(phone, "/")), phone.Screen());
            Listed(phone, "/");

            Browse(phone, home);
            // The root toolbar button goes straight to "/" from any depth.
            phone.Tap("[toolbar] root");
            Assert.True(phone.WaitFor(() => Loaded(phone, "/")), phone.Screen());

            // Exit returns to the device page, titled after the connection.
            phone.Tap("[toolbar] exit");
            Assert.True(phone.WaitFor(() => phone.Page.Title == "local server"), phone.Screen());
        }

        [Fact]
        public void MenuCreatesFolderAndNewFile()
        {
            // "true" is a setup command that does nothing, leaving the box empty.
            var (phone, box) = OpenBox("true");
            try
            {
                phone.Tap("[toolbar] menu");
                // "New catalog" asks for a name; the folder must show in the list and exist on the
                // server.
                Answer(phone, "New catalog");
                Answer(phone, "docs");
                Assert.True(phone.WaitFor(() => Vm(phone).Items.Any(f => f.Name == "docs" && f.IsFolder)), phone.Screen());
                Assert.Equal("yes", Sh($"test -d {box}/docs && echo yes").Trim());

                phone.Tap("[toolbar] menu");
                Answer(phone, "New file");
                Answer(phone, "new.txt");
                Assert.True(phone.WaitFor(() => phone.Page is TextEditorPage), phone.Screen());
                // The expected file content ends in a newline that the typed text lacks.
                phone.Type("[editor", "first\nsecond");
                phone.Tap("Save");
                Assert.True(phone.WaitFor(() => Cat($"{box}/new.txt") == "first\nsecond\n"), Cat($"{box}/new.txt"));
            }
            finally
            {
                Sh($"rm -rf {box}");
            }
        }

        [Fact]
        public void MenuUploadsThePickedFileIntoTheFolder()
        {
            var (phone, box) = OpenBox("true");
            // A unique temp name keeps parallel or repeated runs from colliding.
            var local = Path.Combine(Path.GetTempPath(), $"sftp-upload-{Guid.NewGuid():N}.txt");
            File.WriteAllText(local, "uploaded\n");
            try
            {
                // The picker is replaced so that "Upload file" gets this file; the finally block
                // sets it back to a null result, the same result the cancel test relies on.
                FilePicker.Picker = options => Task.FromResult(new FileResult(local));
                phone.Tap("[toolbar] menu");
                Answer(phone, "Upload file");
                // The upload keeps the local file name inside the folder.
                Assert.True(phone.WaitFor(() => Cat($"{box}/{Path.GetFileName(local)}") == "uploaded\n"), phone.Screen());
            }
            finally
            {
                FilePicker.Picker = options => Task.FromResult<FileResult>(null);
                File.Delete(local);
                Sh($"rm -rf {box}");
            }
        }

        [Fact]
        public void MoreDownloadsAndConvertsCertificateToPem()
        {
            var name = $"dl-{Guid.NewGuid():N}.txt";
            // Writes a text file, creates a self-signed key and certificate with openssl, packs
            // them into cert.pfx with an empty password and deletes the key and certificate, so
            // the .pfx is the only certificate file left.
            var (phone, box) = OpenBox($"printf 'downloaded\\n' > {name} && openssl req -x509 -nodes -days 1 -newkey rsa:2048 -keyout k.key -out c.crt -subj /CN=sftp 2>/dev/null && openssl pkcs12 -export -passout pass: -in c.crt -inkey k.key -out cert.pfx && rm k.key c.crt");
            // The download target is the platform download folder from the IFolder service.
            var local = Path.Combine(Xamarin.Forms.DependencyService.Resolve<DockerClient.Core.Export.IFolder>().GetDownloadPath(), name);
            try
            {
                More(phone, name, "Download");
                // ReadLocal returns null until the file can be read, so the wait simply keeps
                // polling.
                Assert.True(phone.WaitFor(() => ReadLocal(local) == "downloaded\n"), phone.Screen());

                More(phone, "cert.pfx", "Certificate");
                // Picks the sheet's conversion option, which writes public_cert.pem and
                // private_cert.pem into the box.
                Answer(phone, "Конвертировать в pem");
                // Waits until a private key shows in either file, then checks that the public file
                // holds the certificate and no key.
                Assert.True(phone.WaitFor(() => Sh($"cat {box}/public_cert.pem {box}/private_cert.pem 2>/dev/null || true").Contains("PRIVATE KEY")), phone.Screen());
                Assert.Contains("BEGIN CERTIFICATE", Cat($"{box}/public_cert.pem"));
                Assert.DoesNotContain("PRIVATE KEY", Cat($"{box}/public_cert.pem"));
            }
            finally
            {
                File.Delete(local);
                Sh($"rm -rf {box}");
            }
        }

        [Fact]
        public void MoreEditSavesTheTextAndCancelKeepsTheFile()
        {
            var (phone, box) = OpenBox("printf 'old\\n' > e.txt");
            try
            {
                More(phone, "e.txt", "Edit");
                Assert.True(phone.WaitFor(() => phone.Page is TextEditorPage), phone.Screen());
                // StartsWith allows the loaded text to end in a newline.
                Assert.StartsWith("old", ((TextEditorPageViewModel)phone.Page.BindingContext).TextContent);
                phone.Type("[editor", "new text");
                phone.Tap("Save");
                Assert.True(phone.WaitFor(() => Cat($"{box}/e.txt") == "new text\n"), Cat($"{box}/e.txt"));
                Assert.True(phone.WaitFor(() => phone.Page is SftpPage), phone.Screen());

                More(phone, "e.txt", "Edit");
                Assert.True(phone.WaitFor(() => phone.Page is TextEditorPage), phone.Screen());
                phone.Type("[editor", "discarded");
                // Back leaves the editor without saving; the short sleep gives any late write time
                // to land before the file is checked as unchanged.
                phone.Back();
                Assert.True(phone.WaitFor(() => phone.Page is SftpPage), phone.Screen());
                Thread.Sleep(300);
                Assert.Equal("new text\n", Cat($"{box}/e.txt"));
            }
            finally
            {
                Sh($"rm -rf {box}");
            }
        }

        [Fact]
        public void MoreExecutesShScriptsAndRenames()
        {
            // run.sh echoes $0, so the output dialog shows the path the script was run by.
            var (phone, box) = OpenBox("printf 'echo hi from $0\\n' > run.sh && touch plain.txt");
            try
            {
                // "Execute sh" is offered for .sh files only
                More(phone, "plain.txt", null);
                Assert.DoesNotContain("Execute sh", phone.Dialog.Text);
                phone.Answer("Cancel");

                More(phone, "run.sh", "Execute sh");
                Assert.True(phone.WaitForDialog(), phone.Screen());
                Assert.Contains($"hi from {box}/run.sh", phone.Dialog.Text);
                phone.Answer("OK");

                More(phone, "run.sh", "Rename");
                Answer(phone, "renamed.sh");
                // Waits for the new name on the server, then checks the old one is gone and the
                // list shows the renamed row.
                Assert.True(phone.WaitFor(() => Sh($"ls {box}").Split('\n').Contains("renamed.sh")), phone.Screen());
                Assert.DoesNotContain("run.sh", Sh($"ls {box}"));
                Assert.True(phone.WaitFor(() => phone.Screen().Contains("[row] renamed.sh  ")), phone.Screen());
            }
            finally
            {
                Sh($"rm -rf {box}");
            }
        }

        [Fact]
        public void DeleteRemovesAFileAndAFolderWithItsContents()
        {
            // The nested dir/sub/x makes the folder delete recursive, and keep.txt must survive
            // both deletes.
            var (phone, box) = OpenBox("mkdir -p dir/sub && touch dir/sub/x gone.txt keep.txt");
            try
            {
                phone.Menu(Row(phone, "gone.txt"), "Delete");
                Assert.True(phone.WaitFor(() => Vm(phone).Items.All(f => f.Name != "gone.txt")), phone.Screen());
                phone.Menu(Row(phone, "dir"), "Delete");
                // Only keep.txt may remain, both on the server and in the list.
                Assert.True(phone.WaitFor(() => Sh($"ls {box}").Trim() == "keep.txt"), Sh($"ls -R {box}"));
                Assert.True(phone.WaitFor(() => Vm(phone).Items.Select(f => f.Name).SequenceEqual(new[] { "keep.txt" })), phone.Screen());
            }
            finally
            {
                Sh($"rm -rf {box}");
            }
        }

        [Fact]
        public void CancelledPromptsAndPickerChangeNothing()
        {
            var (phone, box) = OpenBox("touch a.txt");
            try
            {
                phone.Tap("[toolbar] menu");
                Answer(phone, "New catalog");
                // A null answer cancels the prompt; the upload gets the null picker result and the
                // rename is cancelled the same way.
                Answer(phone, null);
                phone.Tap("[toolbar] menu");
                Answer(phone, "Upload file");
                More(phone, "a.txt", "Rename");
                Answer(phone, null);
                // Waits briefly for any late action, then checks that the folder and the list both
                // still hold just a.txt.
                Thread.Sleep(500);
                Assert.Equal("a.txt", Sh($"ls {box}").Trim());
                Assert.Single(Vm(phone).Items);
            }
            finally
            {
                Sh($"rm -rf {box}");
            }
        }

        [Fact]
        public void ChangePathResolvesBackRootAndNames()
        {
            // The cast reaches CurrentPath and ChangePath. The asserts show that "." climbs one
            // level and stays on "/", that a plain name is appended to the current path, that an
            // absolute path replaces it, and that "~" is kept as given.
            var fs = (BaseFileRepository)TestPhone.Resolve<IFsRepository>();

            Assert.Equal("/", fs.CurrentPath);
            Assert.Equal("/", fs.ChangePath("."));
            Assert.Equal("/etc", fs.ChangePath("etc"));
            Assert.Equal("/etc/ssh", fs.ChangePath("ssh"));
            Assert.Equal("/etc", fs.ChangePath("."));
            Assert.Equal("/", fs.ChangePath("."));
            Assert.Equal("/home/u", fs.ChangePath("/home/u"));
            Assert.Equal("/", fs.ChangePath("/"));
            Assert.Equal("~", fs.ChangePath("~"));
        }

        /// <summary>
        /// Opens the device page, taps SFTP and waits until "/" is loaded with at least one item.
        /// </summary>
        private static Phone.Phone OpenSftp()
        {
            var phone = TestPhone.OpenDevice();
            Assert.True(phone.WaitForText("SFTP"), phone.Screen());
            phone.Tap("SFTP");
            Assert.True(phone.WaitFor(() => phone.Page is SftpPage && Loaded(phone, "/") && Vm(phone).Items.Count > 0), phone.Screen());
            return phone;
        }

        /// <summary>
        /// Makes a folder of the test's own in the user's home, runs the setup in it and opens it in SFTP.
        /// </summary>
        private static (Phone.Phone, string) OpenBox(string setup)
        {
            var phone = OpenSftp();
            // A box is home plus "/sftp-test-" plus the first 8 hex digits of a GUID, for example
            // "/home/u/sftp-test-1a2b3c4d".
            var box = Sh("echo $HOME").Trim() + "/sftp-test-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The && chain runs the setup only after mkdir and cd succeed, so it can never run
            // outside the box.
            Sh($"mkdir {box} && cd {box} && {setup}");
            // If browsing fails, the box is removed here, since the caller has not yet entered the
            // try that would remove it.
            try
            {
                Browse(phone, box);
            }
            catch
            {
                Sh($"rm -rf {box}");
                throw;
            }
            return (phone, box);
        }

        /// <summary>
        /// Taps the folders of the path one by one from "/".
        /// </summary>
        private static void Browse(Phone.Phone phone, string path)
        {
            // For "/home/u/box" it taps home, u and box in turn, waiting for the titles "/home",
            // "/home/u" and "/home/u/box".
            var current = "";
            foreach (var name in path.Trim('/').Split('/'))
            {
                current += "/" + name;
                phone.Tap($"[row] {name}  ");
                Assert.True(phone.WaitFor(() => Loaded(phone, current)), phone.Screen());
            }
        }

        /// <summary>
        /// "/home/u" gives "/home"; "/home" has its slash at index 0 and gives "/", as does a path
        /// with no slash.
        /// </summary>
        private static string Parent(string path)
        {
            var index = path.LastIndexOf('/');
            return index > 0 ? path.Substring(0, index) : "/";
        }

        private static SftpPageViewModel Vm(Phone.Phone phone)
        {
            return (SftpPageViewModel)phone.Page.BindingContext;
        }

        /// <summary>
        /// Ready only when the SFTP page shows the path as its title, the view model reached
        /// Success and at least one FileView is rendered.
        /// </summary>
        private static bool Loaded(Phone.Phone phone, string path)
        {
            // the page swaps the loading view for the list a moment after the state turns to Success
            return phone.Page is SftpPage && phone.Page.Title == path && Vm(phone).MainState == State.Success
                && Phone.Phone.FindAll<FileView>(phone.Page).Any();
        }

        /// <summary>
        /// The folder's title, its folders before its files, and the folder itself left out.
        /// </summary>
        private static void Listed(Phone.Phone phone, string path)
        {
            var items = Vm(phone).Items.ToList();
            Assert.Equal(path, phone.Page.Title);
            Assert.DoesNotContain(items, f => f.Path == path);
            // After the leading folders are skipped, every remaining item must be a file, so
            // folders come before files.
            Assert.All(items.SkipWhile(f => f.IsFolder), f => Assert.False(f.IsFolder, f.Path));
        }

        /// <summary>
        /// Matching "[row] name" with its two trailing spaces stops "dir" from matching "dir2"; the
        /// result is 1-based, and the assert fails when no row matches.
        /// </summary>
        private static int Row(Phone.Phone phone, string name)
        {
            phone.Screen();
            var row = phone.Items.FindIndex(i => i.Text.StartsWith($"[row] {name}  ")) + 1;
            Assert.True(row > 0, phone.Screen());
            return row;
        }

        /// <summary>
        /// Opens the file's "More" sheet and picks the action (none: the sheet stays open).
        /// </summary>
        private static void More(Phone.Phone phone, string name, string action)
        {
            phone.Menu(Row(phone, name), "More");
            Assert.True(phone.WaitForDialog(), phone.Screen());
            if (action != null)
                phone.Answer(action);
        }

        /// <summary>
        /// Waits for a dialog before answering; a null answer cancels it.
        /// </summary>
        private static void Answer(Phone.Phone phone, string answer)
        {
            Assert.True(phone.WaitForDialog(), phone.Screen());
            phone.Answer(answer);
        }

        /// <summary>
        /// Runs on the server through the executor resolved on each call and returns its output.
        /// </summary>
        private static string Sh(string command)
        {
            return TestPhone.Resolve<ICommandExecutor>().Execute(command);
        }

        /// <summary>
        /// An IOException, whether the file is missing or still being written, gives null, so
        /// callers can poll.
        /// </summary>
        private static string ReadLocal(string path)
        {
            try
            {
                return File.ReadAllText(path);
            }
            catch (IOException)
            {
                // not there yet, or still being written
                return null;
            }
        }

        /// <summary>
        /// With stderr dropped and "|| true", a missing file gives empty output and a zero exit
        /// status, so polled checks just fail to match until the file appears.
        /// </summary>
        private static string Cat(string path)
        {
            return Sh($"cat {path} 2>/dev/null || true");
        }
    }
}
