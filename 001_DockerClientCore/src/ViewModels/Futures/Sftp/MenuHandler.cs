/*
 * Offers the SFTP browser's extra menu for a directory: create a directory, create a file, or
 * upload a picked local file. Menu stores the directory in _path, and each handler builds its
 * target path from it, so Menu must run first. New files go through TaskEditFileAsync, which opens
 * the text editor page and waits on a TaskCompletionSource. The editor completes that source on
 * save or cancel, and the text is written back only when saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DockerClient.Core.Enums;
using DockerClient.Core.Models;
using DockerClient.Core.Repository;
using FileViewer.Core.Interfaces;
using FileViewer.Core.Models;
using SupportLib.Extensions;
using SupportLib.Models;
using Xam.UI.Services.Interfaces;
using Xamarin.Essentials;

namespace DockerClient.Core.ViewModels.Futures.Sftp
{
    public class MenuHandler: BaseViewModel
    {
        private readonly IDialogService dialogService;
        private readonly IFsRepository _fsRepository; 
        private readonly ISftpRepository _sftpRepository;
        
        /// <summary>
        /// Raised with the full path of a newly created directory so the listing can add it.
        /// </summary>
        public event EventHandler<string> OnAddPath;
        public string _path= "";

        public MenuHandler(IDialogService dialogService, IFsRepository fsRepository, ISftpRepository sftpRepository)
        {
            this.dialogService = dialogService;
            _fsRepository = fsRepository;
            _sftpRepository = sftpRepository;
        }

        public async Task Menu(string path)
        {
            _path = path;
            
            var menuList = new List<Item> {
                new Item(0, DockerClient.Core.Assets.Res.new_catalog),
                new Item(1, DockerClient.Core.Assets.Res.new_file),
                new Item(2, "Upload file")
            };

            // Item ids 0, 1 and 2 pick the handler; cancelling the list runs none of them.
            await dialogService.SelectList(Assets.Res.more, Assets.Res.cancel, null, async arg => {
                switch (arg.Id) {
                    case 0:
                        await CreateCatalog();
                        break;

                    case 1:
                        await CreateNewFile();
                        break;
                    case 2:
                        await PickAndShow();
                        break;
                }
            }, menuList.ToArray());
            
        }

        private async Task CreateCatalog()
        {
            var res = await dialogService.PromtAsync(Assets.Res.new_catalog, Assets.Res.enter_catalog_name);
            if (!res.IsNull()) {
                // Joined with a slash: _path /home and name logs give /home/logs.
                var newPath = _path + "/" + res;

                await StartTask(() => {
                        _fsRepository.CreateDirectory(newPath);
                    },
                    () => {
                        // Runs only if CreateDirectory did not throw.
                        OnAddPath?.Invoke(this, newPath);
                    });
            }
        }

        private async Task PickAndShow()
         {
             try
             {
                 var result = await FilePicker.PickAsync();
                 if (result != null)
                 {
                     // The local file is opened read-only and the stream is disposed after the
                     // upload finishes or fails.
                     using (var openStream = File.Open(result.FullPath, FileMode.Open, FileAccess.Read, FileShare.None))
                     {
                         // The remote path is the current directory plus the picked file's own
                         // name.
                         var path = Path.Combine(_path, result.FileName);
                         await _sftpRepository.UploadFiles(openStream, path);

                         ShowSuccess("File uploaded!");
                     }
                 }
             }
             catch (Exception e)
             {
                 ShowError(e.Message);
             }
         }
        private async Task CreateNewFile()
        {
            var res = await dialogService.PromtAsync(Assets.Res.new_file, Assets.Res.enter_file_name);
            if (!res.IsNull()) {
                await TaskEditFileAsync(new FileModel {Path = _path + "/" + res});
            }
        }
        
        public async Task TaskEditFileAsync(FileModel fileModel)
        {
            await StartTask( async () => {
                var text = "";   
                
                try
                {
                    // A read failure, such as the file not existing yet, leaves the text empty so
                    // a new file opens blank.
                    text = _fsRepository.ReadAllText(fileModel.Path);
                }
                catch (Exception)
                {
                }
                
                // Lines are split on the platform newline, keeping empty lines.
                var fileEditModel = new FileEditModel {
                    FileName = fileModel.Name,
                    Items = text.Split(new string[] {Environment.NewLine}, StringSplitOptions.None)
                };

                var tcs = new TaskCompletionSource<FileEditModel>();
                var res = new FileEditModel();
                
                // Navigation runs on the main thread. res is assigned only once the editor
                // completes tcs.
                await MainThread.InvokeOnMainThreadAsync(async () => {
                    await _navigationService.Push(PageEnum.TextEditor, fileEditModel, tcs);
                    res = await tcs.Task;
                });

                if (res.HasSave)
                {
                    // Written from the model's ToString, the same conversion the editor uses to
                    // display the text.
                    _fsRepository.WriteToFile(fileModel.Path, res.ToString());
                }
            });
            
        }
    }
}
