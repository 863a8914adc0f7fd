/*
 * Holds string constants for icon glyphs. Each is a single character from consecutive private-use
 * code points, U+F101 through U+F113, so it shows as an icon only in a font that defines those
 * code points.
 */
namespace DockerClient.Mobile.Assets
{
    using System.Resources;
    using Xam.UI.Extensions;
    using Xamarin.Forms;

    /// <summary>
    /// These values are const, so they are copied into calling assemblies at compile time. Changing
    /// one means recompiling every assembly that uses it.
    /// </summary>
    public class Icons
    {
        public const string ChevronDown = "\uF101";
        public const string Folder = "\uF102";
        public const string Trash = "\uF103";
        public const string Certificate = "\uF104";
        public const string Coding = "\uF105";
        public const string Edit = "\uF106";
        public const string File = "\uF107";
        public const string Logout = "\uF108";
        public const string Menu = "\uF109";
        public const string Music = "\uF10A";
        public const string Picture = "\uF10B";
        public const string PremiumBadge = "\uF10C";
        public const string QrCodeScan = "\uF10D";
        public const string QrCode = "\uF10E";
        public const string Search = "\uF10F";
        public const string Sh = "\uF110";
        public const string Video = "\uF111";
        public const string Yaml = "\uF112";
        public const string Zip = "\uF113";
    }
}
