/*
 * Frame-based cell whose only code behavior is loading its XAML layout in the constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.CommunityToolkit.Effects;
namespace DockerClient.Mobile.Views.Controls.Cells
{
    public partial class UserDataCell : Frame
    {
        public UserDataCell()
        {
            InitializeComponent();
        }
    }
}
