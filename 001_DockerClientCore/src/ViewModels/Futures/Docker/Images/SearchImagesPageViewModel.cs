/*
 * Searches Docker images by name and pulls a chosen result through the Docker images module built
 * on the injected executor. The search key runs SearchImagesAsync, which shows loading, clears
 * Items, queries on a worker thread and, when results come back, swaps Items on the main thread.
 * Selecting a result only stores it in Detail and sets IsDetail. The Pull command runs the pull on
 * a worker thread through ExecuteTask.
 */
using LinuxParser;
using LinuxParser.Dockers;
using LinuxParser.Dockers.Models;
using SupportLib.Enums;
using SupportLib.Extensions;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DockerClient.Core.ViewModels.Futures.Docker.Images
{
    public class SearchImagesPageViewModel : BaseViewModel
    {
        private string imageName;
        private readonly LinuxParser.Dockers.Docker _docker;
        private SearchItem detail;
        private bool isDetail;

        public string ImageName {
            get => imageName;
            set
            {
                SetProperty(ref imageName, value);
            }
        }
        public ObservableCollection<SearchItem> Items { get; set; }

        public ICommand Pull { get; }
        public ICommand SelectItem { get; }

        public SearchItem Detail {
            get {
                return detail;
            }
            set {
                SetProperty(ref detail, value);
            }
        }

        public bool IsDetail {
            get {
                return isDetail;
            }
            set {
                SetProperty(ref isDetail, value);
            }
        }

        public SearchImagesPageViewModel(ICommandExecutor executor)
        {
            _docker = new LinuxParser.Dockers.Docker(executor);
            IsEnable = true;
            Pull = new AsyncCommand<SearchItem>(PullAsync);
            SelectItem = new Command<SearchItem>(SelectItemMethod);
        }

        private void SelectItemMethod(SearchItem searchItem)
        {
            Detail = searchItem;
            IsDetail = true;
        }

        private async Task PullAsync(SearchItem searchItem)
        {
          // An empty string goes in the second argument of Pull, the slot
          // RegistryManifestPageViewModel fills with a registry host.
          await  ExecuteTask(Task.Run(() => { return _docker.Image.Pull(searchItem.Name, ""); }));
        }

        public override async Task SelectMethod(string param)
        {
            if (param == "search")
            {
             await   SearchImagesAsync();
            }
        }

        private  async Task SearchImagesAsync()
        {
            ShowLoading();
            // the results of an earlier search go, whatever this one finds
            Items = new ObservableCollection<SearchItem>();
            OnPropertyChanged(nameof(Items));
            await Task.Run(() =>
            {
                try
                {
                    var res = _docker.Image.ImagesSearch(ImageName);
                    if (!res.IsNullOrEmpty())
                    {
                        // This code runs on a pool thread, so the Items swap is posted to the UI
                        // thread. A null or empty result posts nothing and leaves the list
                        // cleared.
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            Items = res.ToObservableCollection();
                            OnPropertyChanged(nameof(Items));
                        });
                    }
                }
                catch (Exception e)
                {
                    // The error is reported from the worker thread. HideLoading still runs after
                    // the await below, because the exception is caught inside the task.
                    ShowError(e.Message);
                }
                
            });
            HideLoading();
        }

        [Obsolete("слабо делать красивый метод?")]
        protected async System.Threading.Tasks.Task StartTask2<TResult>(Func<TResult> function, Action lastAction = null)
        {
            ShowLoading();
            try
            {
                await new TaskFactory().StartNew(function);
                if (lastAction != null)
                {
                    lastAction.Invoke();
                }
            }
            catch (Exception e)
            {
                ShowError(e.Message);
            }

            HideLoading();
        }
    }
}
