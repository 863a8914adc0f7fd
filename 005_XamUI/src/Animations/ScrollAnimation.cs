/*
 * Slides a view up by its height plus top margin and fades it out when a scroll delta above 15
 * arrives while it rests at zero offset. When it is offset and an upward delta beyond 10 arrives,
 * it slides and fades back. The animations start without being awaited.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Xam.UI.Animations
{
    public class ScrollAnimation
    {
        public static void HideOnScroll(double VerticalDelta, View view)
        {
            // The offset is rounded to an int, so a small leftover such as -0.4 still counts as at
            // rest.
            var current = Convert.ToInt32(view.TranslationY);
            if (current == 0)
            {
                if (VerticalDelta > 15)
                {
                    var distance = (view.Height + view.Margin.Top);

                    Task.WhenAll(new[]
                    {
                        view.TranslateTo(0, -(distance + 0), 200, Easing.CubicIn),
                        view.FadeTo(0, 200),
                    });
                }
            }
            else
            {
                if (current != 0 && VerticalDelta < 0 && Math.Abs(VerticalDelta) > 10)
                {
                    Task.WhenAll(new[]
                    {
                        view.TranslateTo(0, 0, 200, Easing.CubicOut),
                        view.FadeTo(1, 200)
                    });
                }
            }
        }
    }
}
