// Stand-in for the DIPS.Xamarin.UI package (not served here): a grid that holds the page's main
// content, and on top of it the content of an open sheet (see SheetBehavior).
using Xamarin.Forms;

namespace DIPS.Xamarin.UI.Controls.Modality
{
    public class ModalityLayout : Grid
    {
        public static readonly BindableProperty MainContentProperty =
            BindableProperty.Create(nameof(MainContent), typeof(View), typeof(ModalityLayout),
                propertyChanged: OnMainContentChanged);

        public View MainContent
        {
            get => (View)GetValue(MainContentProperty);
            set => SetValue(MainContentProperty, value);
        }

        private static void OnMainContentChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var layout = (ModalityLayout)bindable;
            if (oldValue is View oldView)
            {
                layout.Children.Remove(oldView);
            }
            if (newValue is View newView)
            {
                layout.Children.Insert(0, newView);
            }
        }
    }
}
