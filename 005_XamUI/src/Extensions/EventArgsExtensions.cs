using System;
using Xamarin.Forms;

namespace Xam.UI.Extensions
{
    public static class EventArgsExtensions
    {
        /// <summary>
        /// The item a tap gesture was given as its CommandParameter.
        /// </summary>
        public static T FromTapped<T>(this EventArgs e) where T : class
        {
            return (e as TappedEventArgs)?.Parameter as T;
        }
    }
}
