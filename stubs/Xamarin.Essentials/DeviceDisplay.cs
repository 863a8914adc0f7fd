// Stand-in for Xamarin.Essentials DeviceDisplay and DisplayInfo (the package's netstandard build
// throws off a device): a fixed 1080x2340 display at density 3, like a common phone.
namespace Xamarin.Essentials
{
    public static class DeviceDisplay
    {
        public static DisplayInfo MainDisplayInfo => new DisplayInfo(1080, 2340, 3);
    }

    public readonly struct DisplayInfo
    {
        public DisplayInfo(double width, double height, double density)
        {
            Width = width;
            Height = height;
            Density = density;
        }

        /// <summary>Width in pixels.</summary>
        public double Width { get; }

        /// <summary>Height in pixels.</summary>
        public double Height { get; }

        public double Density { get; }

        public override string ToString()
        {
            return $"Height: {Height}, Width: {Width}, Density: {Density}";
        }
    }
}
