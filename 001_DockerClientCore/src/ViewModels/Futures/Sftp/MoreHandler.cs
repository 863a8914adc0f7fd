/*
 * Builds and dispatches the per-file action menu of the SFTP browser. Download and Rename are
 * always offered, Certificate and Edit only for files, and Execute sh only for paths ending in
 * ".sh". Download gets the platform download folder, asks for storage-write permission and fetches
 * over SFTP only if permission is granted. Rename prompts for a name, moves the entry through the
 * file-system repository and updates the model's path. Execute runs the script through the command
 * executor and shows its output in an alert.
 */
using FileViewer.Core.Interfaces;
using FileViewer.Core.Models;
using DockerClient.Core.Experimental;
using LinuxParser;
using SupportLib.Models;
using SupportLib.Extensions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using DockerClient.Core.Repository;
using DockerClient.Core.ViewModelHelpers.Sftps;
using Xam.UI.Services.Interfaces;
using Xamarin.Forms;
using Xamarin.Essentials;
using Xam.UI;
using DockerClient.Core.Assets;
using DockerClient.Core.Export;
using Xam.UI.Extensions;

namespace DockerClient.Core.ViewModels.Futures.Sftp
{
    /// <summary>
    /// Derives from BaseViewModel, whose StartTask wraps the rename and script work.
    /// </summary>
    public class MoreHandler : BaseViewModel
    {
        private readonly Xam.UI.Services.Interfaces.IDialogService dialogService;
        private readonly Certificate certificate;
        private readonly MenuHandler _menuHandler;
        private readonly FileViewer.Core.Interfaces.IFsRepository _fsRepository;
        private readonly ISftpRepository _sftpRepository;
        private readonly ICommandExecutor _executor;

        public MoreHandler(Xam.UI.Services.Interfaces.IDialogService dialogService, Certificate certificate, MenuHandler menuHandler, IFsRepository fsRepository, ISftpRepository sftpRepository, ICommandExecutor executor)
        {
            this.dialogService = dialogService;
            this.certificate = certificate;
            _menuHandler = menuHandler;
            _fsRepository = fsRepository;
            _sftpRepository = sftpRepository;
            _executor = executor;
        }

        public async Task MoreAsync(FileModel fileModel)
        {
            await FileMenu(fileModel);
        }

        private async Task FileMenu(FileModel fileModel)
        {
            // Item Ids are fixed, not positional, so the switch still matches when optional
            // entries are left out. For a folder named "x.sh" the menu holds Ids 0, 3 and 4.
            var list = new List<Item>
            {
                new Item(0, "Download"),

            };
            if (!fileModel.IsFolder)
            {
                list.Add(new Item(1, "Certificate"));
                list.Add(new Item(2, "Edit"));
            }
            list.Add(new Item(3, "Rename"));
            // EndsWith without a comparison argument is case-sensitive, so "run.SH" gets no
            // Execute entry. Folders whose path ends in ".sh" also get the entry.
            if (fileModel.Path.EndsWith(".sh"))
            {
                list.Add(new Item(4, "Execute sh"));
            }
            await dialogService.SelectList(Res.more, Res.cancel, null, async (arg) =>
            {
                switch (arg.Id)
                {
                    case 0:
                        var path = DependencyService.Resolve<IFolder>().GetDownloadPath();

                        var status = await XamPermission.CheckAndRequestPermission<Permissions.StorageWrite>();

                        // Any status other than Granted skips the download without telling the
                        // user.
                        if (status == PermissionStatus.Granted)
                        {
                            // The local name is the last segment of the remote path, so
                            // "/home/u/a.txt" is saved as "a.txt" in the download folder.
                            var localPath = Path.Combine(path, Path.GetFileName(fileModel.Path));
                            await _sftpRepository.DownloadFile(fileModel.Path, localPath);
                        }
                        break;
                    case 1:
                        certificate.Dialog(dialogService, fileModel);
                        break;
                    case 2:
                        await _menuHandler.TaskEditFileAsync(fileModel);
                        break;
                    case 3:
                        await RenameFileAsync(fileModel);
                        break;
                    case 4:
                        await ExecuteScript(fileModel);
                        break;
                }
            }, list.ToArray());
        }

        private async Task RenameFileAsync(FileModel fileModel)
        {
            var file = await dialogService.PromtAsync("Rename", "enter new name", "OK", "Cancel", initialValue: fileModel.Name);
            if (!file.IsNullOrEmpty())
            {
                var dir = Path.GetDirectoryName(fileModel.Path);
                // The target is joined with '/' as the remote separator. For example,
                // "/var/log/a.txt" renamed to "b.txt" becomes "/var/log/b.txt".
                var newFile = $"{dir}/{file}";
                await StartTask(() =>
                {
                    _fsRepository.Move(fileModel.Path, newFile);
                    // The model path changes only after Move returns without throwing, because
                    // both steps run in the same action.
                    fileModel.Path = newFile;
                });
            }
        }

        private async Task ExecuteScript(FileModel fileModel)
        {
            await StartTask(() => 
            {
                // Wrapping the path in single quotes and rewriting each inner quote as '\'' makes
                // the shell read the whole path literally. For example, it's.sh becomes
                // 'it'\''s.sh'.
                var quotedPath = "'" + fileModel.Path.Replace("'", "'\\''") + "'";
                var sh = _executor.Execute("sh " + quotedPath);
                // The alert shows the text the executor returned; the null passed below means
                // StartTask gets no follow-up callback.
                dialogService.ShowAlertAsync("Result", sh, "OK");
            },null);
        }
    }
}
