// Stand-in for the ZXing.Net.Mobile.Forms package (not served here): the barcode image view.
// The value is really encoded with ZXing.Net; instead of a bitmap the view keeps the encoded
// BitMatrix for a host to draw.
using System;
using Xamarin.Forms;
using ZXing;
using ZXing.Common;

namespace ZXing.Net.Mobile.Forms
{
    public class ZXingBarcodeImageView : Image
    {
        public static readonly BindableProperty BarcodeFormatProperty =
            BindableProperty.Create(nameof(BarcodeFormat), typeof(BarcodeFormat), typeof(ZXingBarcodeImageView),
                BarcodeFormat.QR_CODE, propertyChanged: OnBarcodeChanged);

        public static readonly BindableProperty BarcodeValueProperty =
            BindableProperty.Create(nameof(BarcodeValue), typeof(string), typeof(ZXingBarcodeImageView),
                string.Empty, propertyChanged: OnBarcodeChanged);

        public static readonly BindableProperty BarcodeOptionsProperty =
            BindableProperty.Create(nameof(BarcodeOptions), typeof(EncodingOptions), typeof(ZXingBarcodeImageView),
                propertyChanged: OnBarcodeChanged);

        public BarcodeFormat BarcodeFormat
        {
            get => (BarcodeFormat)GetValue(BarcodeFormatProperty);
            set => SetValue(BarcodeFormatProperty, value);
        }

        public string BarcodeValue
        {
            get => (string)GetValue(BarcodeValueProperty);
            set => SetValue(BarcodeValueProperty, value);
        }

        public EncodingOptions BarcodeOptions
        {
            get => (EncodingOptions)GetValue(BarcodeOptionsProperty);
            set => SetValue(BarcodeOptionsProperty, value);
        }

        /// <summary>
        /// The barcode as the package would render it (BarcodeOptions' width, height and margin);
        /// null while there is no value or it cannot be encoded in BarcodeFormat.
        /// </summary>
        public BitMatrix Matrix { get; private set; }

        /// <summary>
        /// The same barcode at one cell per module (no scaling), for drawing it on a console.
        /// </summary>
        public BitMatrix Modules { get; private set; }

        private static void OnBarcodeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((ZXingBarcodeImageView)bindable).Encode();
        }

        private void Encode()
        {
            Matrix = null;
            Modules = null;
            if (string.IsNullOrEmpty(BarcodeValue))
            {
                return;
            }

            var options = BarcodeOptions ?? new EncodingOptions();
            var writer = new MultiFormatWriter();
            try
            {
                Matrix = writer.encode(BarcodeValue, BarcodeFormat, options.Width, options.Height, options.Hints);
                Modules = writer.encode(BarcodeValue, BarcodeFormat, 0, 0, options.Hints);
            }
            catch (ArgumentException)
            {
                Matrix = null;
                Modules = null;
            }
            catch (WriterException)
            {
                Matrix = null;
                Modules = null;
            }
        }
    }
}
