/*
 * Static app settings: the ad banner unit chosen by runtime platform, the billing product id and
 * the banner height.
 */
using Xamarin.Forms;

namespace DockerClient.Core
{
    public class Config
    {
        public static string ReclamBanner => Device.RuntimePlatform == Device.iOS ? "<ADMOB_IOS_BANNER_ID>" : "<ADMOB_ANDROID_BANNER_ID>";

        public static string ProductId => "subscription";

        public static double BannerSize => 50;

    }
}
