/*
 * Typed popup base that resolves T through IoCProvider as both ViewModel and BindingContext.
 */
using Xam.UI.Core;

namespace Xam.UI
{
    public class BasePopupPage<T> : BasePopupPage where T : BaseViewModel
    {
        public T ViewModel { get; set; }

        public BasePopupPage()
        {
            BindingContext = ViewModel = IoCProvider.Resolve<T>();
        }
    }
}
