/*
 * Loads a XAML-defined resource dictionary, and SharedInstance is the copy ConfigureStyle merges
 * in on small displays.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DockerClient.Mobile.Assets
{
    public partial class SmallDevicesStyle : ResourceDictionary
    {

        public static SmallDevicesStyle SharedInstance { get; } = new SmallDevicesStyle();

        public SmallDevicesStyle()
        {
            InitializeComponent();
        }
    }
}
