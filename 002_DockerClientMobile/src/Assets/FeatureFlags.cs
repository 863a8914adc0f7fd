/*
 * Holds one mutable static flag, SettingPage, which starts as true.
 */
namespace DockerClient.Mobile.Assets
{
    public class FeatureFlags
    {
        public static bool SettingPage = true;
    }
}
