/*
 * Loads a XAML-defined resource dictionary, and SharedInstance holds one copy created when the
 * type is first used.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DockerClient.Mobile.Assets
{
    public partial class GeneralDevicesStyle : ResourceDictionary
    {

        public static GeneralDevicesStyle SharedInstance { get; } = new GeneralDevicesStyle();


        public GeneralDevicesStyle()
        {
            InitializeComponent();
        }
    }
}
