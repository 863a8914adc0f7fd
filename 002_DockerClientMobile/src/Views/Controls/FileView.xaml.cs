/*
 * A ListView subclass whose layout is defined in XAML that is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DockerClient.Mobile.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FileView : ListView
    {
        public FileView()
        {
            // Loads the XAML-defined content into this list view.
            InitializeComponent();
        }
    }
}
