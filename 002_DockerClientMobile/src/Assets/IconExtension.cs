/*
 * Sets up an icon markup extension that draws glyphs from the docker_client.ttf font, with Gray as
 * both its dark and light colors.
 */
using System.Drawing;
using System.Resources;
using Xam.UI.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DockerClient.Mobile.Assets
{
    public class IconExtension : CustomIconExtension
    {
        public IconExtension()
        {
            FontFamily = "docker_client.ttf";
            DarkColor = System.Drawing.Color.Gray;
            LightColor = System.Drawing.Color.Gray;
        }
    }
}
