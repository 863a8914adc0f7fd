// Stand-in for the BarcodeScanner.XF package (not served here): what a detection reports.
using System;
using System.Collections.Generic;

namespace GoogleVisionBarCodeScanner
{
    public class BarcodeResult
    {
        public string DisplayValue { get; set; }
    }

    public class OnDetectedEventArg : EventArgs
    {
        public List<BarcodeResult> BarcodeResults { get; set; }
    }
}
