// Stand-in for the Xamarin.CommunityToolkit package (not served here): the three converters the
// app's XAML uses, converting as the package does.
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Converters
{
    /// <summary>True for null or a string that is empty or white space.</summary>
    public class IsNullOrEmptyConverter : IValueConverter
    {
        internal static bool IsNullOrEmpty(object value)
        {
            return value == null || (value is string text && string.IsNullOrWhiteSpace(text));
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return IsNullOrEmpty(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>The opposite of IsNullOrEmptyConverter.</summary>
    public class IsNotNullOrEmptyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !IsNullOrEmptyConverter.IsNullOrEmpty(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>Negates a bool, both ways; anything else is an error.</summary>
    public class InvertedBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Invert(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Invert(value);
        }

        private static bool Invert(object value)
        {
            if (value is bool flag)
            {
                return !flag;
            }
            throw new ArgumentException("Value is not a valid boolean", nameof(value));
        }
    }
}
