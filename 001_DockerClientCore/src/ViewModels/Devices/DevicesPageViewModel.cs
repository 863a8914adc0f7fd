/*
 * Lists saved connections from the repository and lets the user open, delete, add or edit them.
 * LoadDataAsync replaces Items and sets MainState to Empty or Success. Adding and editing both go
 * through EditItemMethod. It waits for the edit page to return a model through a
 * TaskCompletionSource, then inserts or updates it.
 */
using DockerClient.Core.Enums;
using DockerClient.Core.Models;
using DockerClient.Core.Repository;
using DockerClient.Core.SSH;
using SupportLib.Enums;
using SupportLib.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xam.UI.Core.Interfaces;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace DockerClient.Core.ViewModels.Devices
{
    public class DevicesPageViewModel
        : BaseViewModel
    {
        private readonly IRepository<ConnectionModel> deviceRepository;

        public ICommand SelectItem { get; }
        public ICommand DeleteItem { get; }
        public ICommand EditItem { get; }

        public DevicesPageViewModel(INavigationService navigationService, IRepository<ConnectionModel> deviceRepository, SshClientService sshClientService)
        {
            IsEnable = true;
            this.deviceRepository = deviceRepository;
            SelectItem = new Command<ConnectionModel>(SelectItemMethod);
            DeleteItem = new Command<ConnectionModel>(DeleteItemMethod);
            EditItem = new AsyncCommand<ConnectionModel>(EditItemMethod);
        }

        public ObservableCollection<ConnectionModel> Items { get; set; } = new ObservableCollection<ConnectionModel>();

        /// <summary>
        /// Removes the record from storage by Id, then from the bound list, so the view updates
        /// without a reload.
        /// </summary>
        private void DeleteItemMethod(ConnectionModel connectionModel)
        {
            deviceRepository.Delete(connectionModel);
            Items.Remove(connectionModel);
        }

        private void SelectItemMethod(ConnectionModel connection)
        {
            _navigationService.Push(PageEnum.DeviceDetail, connection);
        }

        public override Task LoadDataAsync()
        {
            MainState = State.None;
            // Items is replaced rather than filled, so PropertyChanged must be raised by hand for
            // bindings to see the new collection.
            Items = deviceRepository.Items().ToObservableCollection();
            OnPropertyChanged(nameof(Items));
            if (Items.IsNullOrEmpty()) { MainState = State.Empty; }
            else { MainState = State.Success; }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Unrecognized param values are ignored.
        /// </summary>
        public async override Task SelectMethod(string param)
        {
            switch (param)
            {
                case "add_new": await EditItemMethod(new ConnectionModel()); break;
                case "settings": await _navigationService.Push(PageEnum.SettingsPage); break;
                case "pro": await _navigationService.Push(nameof(PageEnum.ProPage)); break;
            }
        }

        private async Task EditItemMethod(ConnectionModel connectionModel)
        {
            // The edit page completes this source; until it does, the method stays suspended at
            // the await below.
            var tcs = new TaskCompletionSource<ConnectionModel>();
            await _navigationService.Push(PageEnum.DeviceEdit, tcs, connectionModel);
            var connData = await tcs.Task;
            IsLoadDataStarted = false;
            // Id 0 marks a new record; LiteDB assigns an Id on insert when an int key is 0.
            if (connData.Id == 0)
            {
                deviceRepository.AddItem(connData);
            }
            else
            {
                deviceRepository.Update(connData);
            }
            // Items itself is left unchanged here.
            MainState = State.Success;
        }
    }
}
