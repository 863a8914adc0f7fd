// Stand-in for the BarcodeScanner.XF package (not served here): the camera preview that detects
// barcodes. There is no camera: a host calls Scan(text) to show the camera a code holding that
// text. The camera starts scanning when the view is put on a page (if AutoStartScanning), and
// a detection is delivered only while the view is visible and scanning is on.
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace GoogleVisionBarCodeScanner
{
    public class CameraView : View
    {
        public static readonly BindableProperty AutoStartScanningProperty =
            BindableProperty.Create(nameof(AutoStartScanning), typeof(bool), typeof(CameraView), true);

        public static readonly BindableProperty DefaultTorchOnProperty =
            BindableProperty.Create(nameof(DefaultTorchOn), typeof(bool), typeof(CameraView), false);

        public static readonly BindableProperty RequestedFPSProperty =
            BindableProperty.Create(nameof(RequestedFPS), typeof(float), typeof(CameraView), 30f);

        public static readonly BindableProperty ScanIntervalProperty =
            BindableProperty.Create(nameof(ScanInterval), typeof(int), typeof(CameraView), 500);

        public static readonly BindableProperty VibrationOnDetectedProperty =
            BindableProperty.Create(nameof(VibrationOnDetected), typeof(bool), typeof(CameraView), true);

        public event EventHandler<OnDetectedEventArg> OnDetected;

        public bool AutoStartScanning
        {
            get => (bool)GetValue(AutoStartScanningProperty);
            set => SetValue(AutoStartScanningProperty, value);
        }

        public bool DefaultTorchOn
        {
            get => (bool)GetValue(DefaultTorchOnProperty);
            set => SetValue(DefaultTorchOnProperty, value);
        }

        public float RequestedFPS
        {
            get => (float)GetValue(RequestedFPSProperty);
            set => SetValue(RequestedFPSProperty, value);
        }

        public int ScanInterval
        {
            get => (int)GetValue(ScanIntervalProperty);
            set => SetValue(ScanIntervalProperty, value);
        }

        public bool VibrationOnDetected
        {
            get => (bool)GetValue(VibrationOnDetectedProperty);
            set => SetValue(VibrationOnDetectedProperty, value);
        }

        /// <summary>
        /// True while a Scan would be delivered: the view is visible and scanning is on.
        /// </summary>
        public bool IsScanning => IsVisible && Methods.IsScanning;

        /// <summary>
        /// Shows the camera a barcode holding <paramref name="text"/>. While scanning, this stops
        /// scanning and raises OnDetected with one result, and returns true; otherwise it returns
        /// false and nothing is raised.
        /// </summary>
        public bool Scan(string text)
        {
            if (!IsScanning)
            {
                return false;
            }

            Methods.SetIsScanning(false);
            var result = new BarcodeResult { DisplayValue = text };
            OnDetected?.Invoke(this, new OnDetectedEventArg { BarcodeResults = new List<BarcodeResult> { result } });
            return true;
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            if (Parent != null && AutoStartScanning)
            {
                Methods.SetIsScanning(true);
            }
        }
    }
}
