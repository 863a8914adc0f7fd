// Stand-in for the BarcodeScanner.XF package (not served here): the package's static switch that
// pauses and resumes scanning. As in the package, scanning stops after each detection until
// SetIsScanning(true) is called again.
namespace GoogleVisionBarCodeScanner
{
    public static class Methods
    {
        internal static bool IsScanning { get; private set; }

        public static void SetIsScanning(bool isScanning)
        {
            IsScanning = isScanning;
        }
    }
}
