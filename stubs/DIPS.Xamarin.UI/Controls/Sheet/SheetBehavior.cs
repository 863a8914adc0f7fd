// Stand-in for the DIPS.Xamarin.UI package (not served here): a bottom sheet attached to a
// ModalityLayout. While IsOpen is true the view made from SheetContentTemplate is in
// SheetContent and is the layout's last child; closing removes it. Dragging, sizing and colours
// are only kept.
using System;
using Xamarin.Forms;
using DIPS.Xamarin.UI.Controls.Modality;

namespace DIPS.Xamarin.UI.Controls.Sheet
{
    public class SheetBehavior : Behavior<ModalityLayout>
    {
        /// <summary>
        /// Unlike the package, whose sheet the user can drag or tap closed, nothing here ever sets
        /// IsOpen back to false, so the two-way binding only carries the view model's value in;
        /// each change opens or closes the sheet at once.
        /// </summary>
        public static readonly BindableProperty IsOpenProperty =
            BindableProperty.Create(nameof(IsOpen), typeof(bool), typeof(SheetBehavior), false,
                BindingMode.TwoWay, propertyChanged: (b, o, n) => ((SheetBehavior)b).UpdateSheet());

        public static readonly BindableProperty SheetContentTemplateProperty =
            BindableProperty.Create(nameof(SheetContentTemplate), typeof(DataTemplate), typeof(SheetBehavior),
                propertyChanged: (b, o, n) => ((SheetBehavior)b).RecreateSheet());

        public static readonly BindableProperty BackgroundColorProperty =
            BindableProperty.Create(nameof(BackgroundColor), typeof(Color), typeof(SheetBehavior), Color.Default);

        public static readonly BindableProperty HandleColorProperty =
            BindableProperty.Create(nameof(HandleColor), typeof(Color), typeof(SheetBehavior), Color.Default);

        public static readonly BindableProperty IsDraggableProperty =
            BindableProperty.Create(nameof(IsDraggable), typeof(bool), typeof(SheetBehavior), true);

        public static readonly BindableProperty MinPositionProperty =
            BindableProperty.Create(nameof(MinPosition), typeof(double), typeof(SheetBehavior), 0.1);

        public static readonly BindableProperty ShouldAutoCloseProperty =
            BindableProperty.Create(nameof(ShouldAutoClose), typeof(bool), typeof(SheetBehavior), true);

        private ModalityLayout _layout;

        public bool IsOpen
        {
            get => (bool)GetValue(IsOpenProperty);
            set => SetValue(IsOpenProperty, value);
        }

        public DataTemplate SheetContentTemplate
        {
            get => (DataTemplate)GetValue(SheetContentTemplateProperty);
            set => SetValue(SheetContentTemplateProperty, value);
        }

        public Color BackgroundColor
        {
            get => (Color)GetValue(BackgroundColorProperty);
            set => SetValue(BackgroundColorProperty, value);
        }

        public Color HandleColor
        {
            get => (Color)GetValue(HandleColorProperty);
            set => SetValue(HandleColorProperty, value);
        }

        public bool IsDraggable
        {
            get => (bool)GetValue(IsDraggableProperty);
            set => SetValue(IsDraggableProperty, value);
        }

        public double MinPosition
        {
            get => (double)GetValue(MinPositionProperty);
            set => SetValue(MinPositionProperty, value);
        }

        public bool ShouldAutoClose
        {
            get => (bool)GetValue(ShouldAutoCloseProperty);
            set => SetValue(ShouldAutoCloseProperty, value);
        }

        /// <summary>
        /// The view made from SheetContentTemplate while the sheet is open, else null.
        /// </summary>
        public View SheetContent { get; private set; }

        protected override void OnAttachedTo(ModalityLayout bindable)
        {
            base.OnAttachedTo(bindable);
            _layout = bindable;
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += OnLayoutBindingContextChanged;
            UpdateSheet();
        }

        protected override void OnDetachingFrom(ModalityLayout bindable)
        {
            bindable.BindingContextChanged -= OnLayoutBindingContextChanged;
            CloseSheet();
            _layout = null;
            base.OnDetachingFrom(bindable);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (SheetContent != null)
            {
                SheetContent.BindingContext = BindingContext;
            }
        }

        private void OnLayoutBindingContextChanged(object sender, EventArgs e)
        {
            BindingContext = _layout.BindingContext;
        }

        private void UpdateSheet()
        {
            if (IsOpen && _layout != null)
            {
                OpenSheet();
            }
            else
            {
                CloseSheet();
            }
        }

        private void RecreateSheet()
        {
            CloseSheet();
            UpdateSheet();
        }

        private void OpenSheet()
        {
            if (SheetContent != null || SheetContentTemplate == null)
            {
                return;
            }

            var content = (View)SheetContentTemplate.CreateContent();
            content.BindingContext = BindingContext;
            SheetContent = content;
            _layout.Children.Add(content);
        }

        private void CloseSheet()
        {
            if (SheetContent == null)
            {
                return;
            }

            _layout?.Children.Remove(SheetContent);
            SheetContent = null;
        }
    }
}
