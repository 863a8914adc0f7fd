// Stand-in for the Plugin.Segmented package (not served here): a row of options of which one is
// selected. Setting SelectedSegment (by binding, code, or the host choosing an option) raises
// OnSegmentSelected with the new index. Colours are only kept.
using System;
using System.Collections.Generic;
using Plugin.Segmented.Event;
using Xamarin.Forms;

namespace Plugin.Segmented.Control
{
    public class SegmentedControl : View
    {
        public static readonly BindableProperty SelectedSegmentProperty =
            BindableProperty.Create(nameof(SelectedSegment), typeof(int), typeof(SegmentedControl), 0,
                BindingMode.TwoWay, propertyChanged: OnSelectedSegmentChanged);

        /// <summary>
        /// This stub only stores this colour and the three colours below. In the package, the
        /// platform renderers draw the control with them.
        /// </summary>
        public static readonly BindableProperty TintColorProperty =
            BindableProperty.Create(nameof(TintColor), typeof(Color), typeof(SegmentedControl), Color.Default);

        public static readonly BindableProperty SelectedTextColorProperty =
            BindableProperty.Create(nameof(SelectedTextColor), typeof(Color), typeof(SegmentedControl), Color.Default);

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(SegmentedControl), Color.Default);

        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(SegmentedControl), Color.Default);

        public event EventHandler<SegmentSelectEventArgs> OnSegmentSelected;

        public IList<SegmentedControlOption> Children { get; } = new List<SegmentedControlOption>();

        public int SelectedSegment
        {
            get => (int)GetValue(SelectedSegmentProperty);
            set => SetValue(SelectedSegmentProperty, value);
        }

        public Color TintColor
        {
            get => (Color)GetValue(TintColorProperty);
            set => SetValue(TintColorProperty, value);
        }

        public Color SelectedTextColor
        {
            get => (Color)GetValue(SelectedTextColorProperty);
            set => SetValue(SelectedTextColorProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        private static void OnSelectedSegmentChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (SegmentedControl)bindable;
            control.OnSegmentSelected?.Invoke(control, new SegmentSelectEventArgs { NewValue = (int)newValue });
        }
    }
}
