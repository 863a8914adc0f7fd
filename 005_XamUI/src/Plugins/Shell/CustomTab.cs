/*
 * Extends Shell tabs with badge data: CustomTab carries a bindable Badge string plus two badge
 * colors, and CustomTabBar carries a bindable UpdateBadge string. Nothing here draws a badge, so
 * these values matter only where other code reads them.
 */
using Xamarin.Forms;

namespace Xam.UI.Plugins.Shell
{
    public class CustomTab: Tab
    {

        public readonly static BindableProperty BadgeProperty = BindableProperty.Create("Badge", typeof(string), typeof(CustomTab), null, BindingMode.TwoWay, null, null, null, null, null);

        public string Badge
        {
            get
            {
                return (string)GetValue(BadgeProperty);
            }
            set
            {
                SetValue(BadgeProperty, value);
            }
        }

        public Color BadgeTextColor { get; set; }

        /// <summary>
        /// Defaults to red. Neither color is bindable, so changing one raises no property
        /// notification.
        /// </summary>
        public Color BadgeColor
        {
            get; set;
        } = Color.Red;
    }


    public class CustomTabBar: TabBar
    {
        public readonly static BindableProperty UpdateBadgeProperty = BindableProperty.Create("UpdateBadge", typeof(string), typeof(CustomTabBar), null, BindingMode.TwoWay, null, null, null, null, null);

        public string UpdateBadge
        {
            get
            {
                return (string)GetValue(UpdateBadgeProperty);
            }
            set
            {
                SetValue(UpdateBadgeProperty, value);
            }
        }
    }
}
