/*
 * A content view whose layout is built from its compiled XAML when the view is constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DockerClient.Mobile.Views.Controls.Cells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BorderCell : ContentView
    {
        public BorderCell()
        {
            InitializeComponent();
        }
    }
}
