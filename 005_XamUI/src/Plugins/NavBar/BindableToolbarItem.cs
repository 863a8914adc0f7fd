/*
 * Lets a toolbar item be shown or hidden through a bindable flag by adding it to or removing it
 * from its parent page's toolbar list instead of hiding it in place.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Xam.UI.Plugins.NavBar
{
    public class BindableToolbarItem : ToolbarItem
    {
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(
          propertyName: "IsVisible",
          returnType: typeof(bool),
          declaringType: typeof(BindableToolbarItem),
          defaultValue: true, defaultBindingMode: BindingMode.TwoWay,
          propertyChanged: OnIsVisibleChanged);

        public bool IsVisible
        {
            get => (bool)GetValue(IsVisibleProperty);
            set => SetValue(IsVisibleProperty, value);
        }

        /// <summary>
        /// Does nothing while the item has no parent, so the flag only affects the toolbar once the
        /// item is attached; the parent must be a ContentPage or the cast throws.
        /// </summary>
        private static void OnIsVisibleChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var item = bindable as BindableToolbarItem;
            if (item == null || item.Parent == null)
                return;

            var page = (ContentPage)item.Parent;
            var items = page.ToolbarItems;

            if ((bool)newvalue == true && items.Contains(item) == false)
            {
                Device.BeginInvokeOnMainThread(() => items.Add(item));
            }
            else if ((bool)newvalue == false && items.Contains(item))
            {
                Device.BeginInvokeOnMainThread(() => items.Remove(item));
            }


        }

    }
}
