/*
 * Base content page that ties a page's lifecycle to the view model held in its BindingContext.
 * Appearing and disappearing are passed to the view model at once, then again after a half-second
 * delay on a background task. The view model is disposed when the page is detached from its
 * parent.
 */
using Rg.Plugins.Popup.Pages;
using System;
using System.Threading.Tasks;
using Xam.UI.Core;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace Xam.UI
{
    public class BasePage : ContentPage, IDisposable
    {
        public BasePage()
        {
            // Opts into the iOS safe area so content keeps clear of notches and system bars.
            On<iOS>().SetUseSafeArea(true);

        }
        protected BaseViewModel BaseViewModel { 
            get
            {
                return this.BindingContext as BaseViewModel;
            } 
        }

        public void Dispose()
        {
            BaseViewModel?.Dispose();
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();

            if (this.Parent == null)
                Dispose();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            BaseViewModel?.OnAppearing();

            // Runs on the thread pool, and StartLoadData waits until OnPageAppearing completes.
            // BaseViewModel is read again after the delay, so a BindingContext changed in the
            // meantime is the one used.
            Task.Run(async () =>
            {
                await Task.Delay(500);
                if (BaseViewModel != null)
                {
                    await BaseViewModel.OnPageAppearing();
                    BaseViewModel.StartLoadData();
                }
            });
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            BaseViewModel?.OnDisappearing();

            Task.Run(async () =>
            {
                await Task.Delay(500);
                if (BaseViewModel != null)
                    await BaseViewModel.OnPageDisappearing();
            });
        }

    }
}
