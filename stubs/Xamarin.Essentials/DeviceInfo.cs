// Stand-in for Xamarin.Essentials DeviceInfo and DevicePlatform (the package's netstandard build
// throws off a device): describes the console phone.
namespace Xamarin.Essentials
{
    public static class DeviceInfo
    {
        public static string Manufacturer => "DockerClient";

        public static string Model => "Console phone";

        public static DevicePlatform Platform => DevicePlatform.Console;
    }

    public readonly struct DevicePlatform
    {
        private readonly string name;

        private DevicePlatform(string name)
        {
            this.name = name;
        }

        public static DevicePlatform Console { get; } = new DevicePlatform("Console");

        public override string ToString()
        {
            return name ?? string.Empty;
        }
    }
}
