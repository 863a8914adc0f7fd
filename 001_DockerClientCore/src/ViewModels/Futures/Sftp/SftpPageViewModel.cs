/*
 * Drives the SFTP file browser page. It lists a directory through the file-system repository with
 * folders first, opens folders, deletes entries, and forwards edit and "more" actions to
 * MenuHandler and MoreHandler. Title holds the current directory and is set by the repository's
 * CurrentCatalog event, not by this class. The listing leaves out the entry whose path equals
 * Title. MenuHandler's OnAddPath event appends a new folder entry, and both subscriptions made in
 * the constructor are removed in Dispose. Loading starts at "/".
 */
using FileViewer.Core.Interfaces;
using FileViewer.Core.Models;
using DockerClient.Core.Experimental;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using SupportLib.Enums;
using SupportLib.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using xIO = System.IO;
using DockerClient.Core.ViewModelHelpers.Sftps;
using DockerClient.Core.Repository;
using DockerClient.Core.Enums;
using System.Collections.ObjectModel;
using Xam.UI.Services.Interfaces;

namespace DockerClient.Core.ViewModels.Futures.Sftp
{
    public class SftpPageViewModel : BaseViewModel
    {
        private readonly IFsRepository _fsRepository;
        private readonly MenuHandler _menuHandler;
        private readonly MoreHandler _moreHandler;

        public ICommand SelectItem { get; }
        public ICommand DeleteItem { get; }
        public ICommand EditFile { get; }
        public ICommand More { get; }

        public ObservableCollection<FileModel> Items { get; set; } = new ObservableCollection<FileModel>();

        public SftpPageViewModel(IFsRepository fsRepository, MenuHandler menuHandler, MoreHandler moreHandler)
        {
            SelectItem = new AsyncCommand<FileModel>(SelectItemAsync);
            DeleteItem = new AsyncCommand<FileModel>(DeleteItemAsync);
            // Edit goes straight to MenuHandler, with no wrapping or state handling here.
            EditFile = new AsyncCommand<FileModel>(menuHandler.TaskEditFileAsync);
            IsEnable = true;

            _fsRepository = fsRepository;
            _fsRepository.CurrentCatalog += CurrentCatalog;
            _menuHandler = menuHandler;
            _menuHandler.OnAddPath += PathAdded;

            _moreHandler = moreHandler;
            More = new AsyncCommand<FileModel>(_moreHandler.MoreAsync);
        }

        /// <summary>
        /// The new folder is appended at the end rather than sorted in, and LastEdit is local time.
        /// </summary>
        private void PathAdded(object sender, string e)
        {
            Items.Add(new FileModel
            {
                IsFolder = true,
                Path = e,
                LastEdit = DateTime.Now,

            });
        }

        /// <summary>
        /// Title is set only from this event, and the listing filter in ChangeDirectory depends on
        /// it.
        /// </summary>
        private void CurrentCatalog(object sender, string e)
        {
            Title = e;
        }

        private async Task DeleteItemAsync(FileModel fileModel)
        {
            await StartTask(() =>
            {
                if (fileModel.IsFolder)
                {
                    _fsRepository.DeleteFolder(fileModel.Path);
                }
                else
                {
                    _fsRepository.DeleteFile(fileModel.Path);
                }
                // The entry is removed from the list only after the delete call returns without
                // throwing, since both steps run in the same action.
                Items.Remove(fileModel);
            });
        }

        private async Task SelectItemAsync(FileModel sftpFile)
        {
            // Selecting a file rather than a folder does nothing.
            if (sftpFile.IsFolder)
            {
                await ChangeDirectory(sftpFile.Path);
            }
        }

        public override async Task LoadDataAsync()
        {
            await ChangeDirectory("/");
        }

        private async Task ChangeDirectory(string path = null)
        {
            await StartTaskWithState(() =>
            {
                // The predicate-based Remove drops the entry whose path equals Title as it stands
                // when the filter runs. OrderByDescending on the bool puts folders (true) before
                // files.
                var files = _fsRepository.List(path)
                            .Remove(w => w.Path == Title)
                            .OrderByDescending(o => o.IsFolder);

                // Items is an auto-property that raises nothing when replaced, so the notification
                // below is what makes the view rebind.
                Items = new ObservableCollection<FileModel>(files);

                OnPropertyChanged(nameof(Items));
            });
        }

        public override async Task SelectMethod(string param)
        {
            switch (param)
            {
                case "menu":
                    await _menuHandler.Menu(Title);
                    break;
                case "exit":
                    await _navigationService.Pop();
                    break;
                case "back":
                    // "back" passes "." to the repository rather than a computed parent path, so
                    // the repository decides where it leads.
                    await ChangeDirectory(".");
                    break;
                case "root":
                    await ChangeDirectory("/");
                    break;
            }
        }

        /// <summary>
        /// Detaching both handlers stops the repository and MenuHandler from holding this view
        /// model or calling it after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            _fsRepository.CurrentCatalog -= CurrentCatalog;
            _menuHandler.OnAddPath -= PathAdded;
        }
    }
}
