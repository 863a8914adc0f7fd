using System;
using System.Globalization;
using Xamarin.Forms;

namespace Xam.UI.Converters
{
    /// <summary>
    /// Shows an empty field for no number and reads an empty or unreadable field back as none.
    /// </summary>
    public class NullableIntConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value?.ToString() ?? string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (int.TryParse(value as string, out var number))
                return number;
            return targetType == typeof(int) ? 0 : (object)null;
        }
    }
}
