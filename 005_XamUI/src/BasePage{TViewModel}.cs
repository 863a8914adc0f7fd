/*
 * Typed page base that resolves its view model through IoCProvider at construction and makes it
 * both ViewModel and BindingContext.
 */
using Xam.UI.Core;
using Xamarin.Essentials;

namespace Xam.UI
{
    public abstract class BasePage<TViewModel> : BasePage where TViewModel : BaseViewModel
    {
        public TViewModel ViewModel { get; set; }

        public BasePage()
        {
            BindingContext = ViewModel = IoCProvider.Resolve<TViewModel>();
        }



    }
}
