/*
 * Drives the subscription page: it shows whether pro is active, its expiry and the store price,
 * and it handles buy and restore. Pro status starts from the injected AppState. A successful
 * purchase or restore goes through SaveProPurchase, which updates this view model, saves the new
 * expiry through AppState and rebuilds the description. BuyProcess and RestoreProcess are set
 * while their store calls run so the page can show progress.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Acr.UserDialogs;
using DockerClient.Core.Assets;
using DockerClient.Core.Export;
using Plugin.InAppBilling;
using Xam.UI.Core.Interfaces;
using Xamarin.Forms;

namespace DockerClient.Core.ViewModels.Futures
{
     public class ProPageViewModel : BaseViewModel
    {
        private bool isProVersion;
        private bool buyProcess;
        private bool restoreProcess;
        private string price;
        private string description;
        private readonly IInAppBillingService _inAppBillingService;
        private readonly AppState _state;
        
    public bool IsProVersion
        {
            get => isProVersion;
            set => SetProperty(ref isProVersion, value, nameof(IsProVersion));
        }
        
        public bool BuyProcess
        {
            get => buyProcess;
            set => SetProperty(ref buyProcess, value, nameof(BuyProcess));
        }

        public bool RestoreProcess
        {
            get => restoreProcess;
            set => SetProperty(ref restoreProcess, value, nameof(RestoreProcess));
        }

        public string Price
        {
            get => price;
            set => SetProperty(ref price, value, nameof(Price));
        }
        
        public string Description
        {
            get => description;
            set => SetProperty(ref description, value, nameof(Description));
        }
        
        public ProPageViewModel(IInAppBillingService inAppBillingService, AppState state)
        {
            _inAppBillingService = inAppBillingService;
            _state = state;
            IsProVersion = _state.IsProVersion;
            IsEnable = true;
            
            GetDesc();
        }
        
        public override async Task LoadDataAsync()
        {
            // Already pro: no price is needed, so the store is not queried.
            if (isProVersion)
            {
                MainState = SupportLib.Enums.State.Success;
                return;
            }
            
            MainState = SupportLib.Enums.State.Loading;
            var result = await _inAppBillingService.ProductInfo(Config.ProductId, ItemType.Subscription);
            
            if (result.IsSuccess)
            {
                // The price comes from the first returned product. An empty list leaves Price null
                // while the state still becomes Success.
                Price = result.Result.FirstOrDefault()?.LocalizedPrice;
                MainState = SupportLib.Enums.State.Success;
                return;
            }
            
            MainState = SupportLib.Enums.State.Error;
        }

        private void GetDesc()
        {
            var prolong = _state.ProEnd;
            StringBuilder stringBuilder = new StringBuilder();
            // The date is formatted yyyy-MM-dd. With no stored expiry this shows the default date,
            // 0001-01-01.
            stringBuilder.Append(Res.Subscription_is_valid_until + " " + prolong.ToString("yyyy-MM-dd"));
            Description = stringBuilder.ToString();
        }

        private async Task RestoreAsync()
        {
            RestoreProcess = true;

            // Restore first asks whether the subscription was bought. If not, it falls through to
            // a purchase prompt, so restore can also start a new purchase.
            var purchaseItemAsync = await _inAppBillingService.WasItemPurchasedAsync(Config.ProductId, ItemType.Subscription);

            if (purchaseItemAsync.Result)
            {
                SaveProPurchase();
            }
            else
            {
                var res = await _inAppBillingService.PurchaseItemAsync(Config.ProductId, ItemType.Subscription);

                if (res.Result)
                {
                    SaveProPurchase();
                }
            }

            RestoreProcess = false;
        }
        
        public async Task BuyAsync()
        {
            BuyProcess = true;

            var res = await _inAppBillingService.PurchaseItemAsync(Config.ProductId, ItemType.Subscription);
            
            if (res.Result)
            {
                SaveProPurchase();
            }

            BuyProcess = false;
        }

        /// <summary>
        /// Only buy and restore are handled; other keys do nothing.
        /// </summary>
        public override async Task SelectMethod(string param)
        {
            switch (param)
            {
                case "buy":
                    await BuyAsync();
                    break;
                case "restore":
                    await RestoreAsync();
                    break;
            }
        }

        private void SaveProPurchase()
        {
            IsProVersion = true;
            _state.SaveProPurchase();
            // Rebuilt after saving so the text shows the expiry AppState just wrote.
            GetDesc();
        }
    }
}
