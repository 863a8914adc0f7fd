/*
 * Lists saved registry credentials from the repository and routes taps. Select opens the registry
 * detail page, edit and add_new open the edit page, and delete removes the item from both the
 * repository and the visible list. An empty repository sets the Empty state and leaves Items as it
 * was.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using DockerClient.Core.Enums;
using DockerClient.Core.Extensions;
using DockerClient.Core.Models;
using DockerClient.Core.Repository;
using SupportLib.Enums;
using SupportLib.Extensions;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DockerClient.Core.ViewModels.Futures.Docker.Registry
{
    public class RegistryListPageViewModel : BaseViewModel
    {
        private readonly IRepository<RegistryCred> _repository;
        public ObservableCollection<RegistryCred> Items { get; set; }
        public RegistryListPageViewModel(IRepository<RegistryCred> repository)
        {
            _repository = repository;
            SelectItem = new AsyncCommand<RegistryCred>(SelectItemAsync);
            EditItem = new AsyncCommand<RegistryCred>(EditItemAsync);
            DeleteItem = new Command<RegistryCred>(DeleteItemMethod);
            IsEnable = true;
        }

        private void DeleteItemMethod(RegistryCred registryCred)
        {
            _repository.Delete(registryCred);
            // Removing the item from the bound collection updates the list without reloading from
            // the repository.
            Items.Remove(registryCred);
        }

        public ICommand SelectItem { get; }
        public ICommand EditItem { get; }
        public ICommand DeleteItem { get; }

        private async Task EditItemAsync(RegistryCred registryCred)
        {
            // Reset before the edit page is pushed, for edits and add_new alike, since add_new
            // also goes through this method.
            IsLoadDataStarted = false;
            await _navigationService.Push(PageEnum.RegistryEdit, registryCred);
        }

        private async Task SelectItemAsync(RegistryCred registryCred)
        {
            await _navigationService.Push(PageEnum.RegistryDetail, registryCred);
        }

        public override Task LoadDataAsync()
        {
            MainState = State.Loading;
            var items = _repository.Items();
            // A null or empty result keeps any previous Items while MainState becomes Empty.
            if (items.IsNullOrEmpty())
            {
                MainState = State.Empty;
            }
            else
            {
                Items = items.ToObservableCollection();
                OnPropertyChanged(nameof(Items));
                MainState = State.Success;
            }
            return Task.CompletedTask;
        }

        public override async Task SelectMethod(string param)
        {
            if (param == "add_new")
            {
              await  EditItemAsync(new RegistryCred());
            }
        }
    }
}
