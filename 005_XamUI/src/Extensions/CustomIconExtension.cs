using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Xam.UI.Extensions
{
    /// <summary>
    /// A font glyph as an image source, coloured for the light or dark theme.
    /// </summary>
    [ContentProperty(nameof(Glyph))]
    public class CustomIconExtension : IMarkupExtension<ImageSource>
    {
        public string Glyph { get; set; }

        public double Size { get; set; } = 30;

        public string FontFamily { get; set; }

        [TypeConverter(typeof(DrawingColorTypeConverter))]
        public System.Drawing.Color DarkColor { get; set; }

        [TypeConverter(typeof(DrawingColorTypeConverter))]
        public System.Drawing.Color LightColor { get; set; }

        public ImageSource ProvideValue(IServiceProvider serviceProvider)
        {
            var color = Application.Current?.RequestedTheme == OSAppTheme.Dark ? DarkColor : LightColor;

            return new FontImageSource
            {
                Glyph = Glyph,
                Size = Size,
                FontFamily = FontFamily,
                Color = color
            };
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
        {
            return ProvideValue(serviceProvider);
        }
    }

    /// <summary>
    /// Reads a colour's name, as XAML writes it, into a System.Drawing.Color.
    /// </summary>
    public class DrawingColorTypeConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
        {
            return System.Drawing.Color.FromName(value);
        }
    }
}
