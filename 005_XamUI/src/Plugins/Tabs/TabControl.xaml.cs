/*
 * Builds a horizontal tab strip whose items are TabModel objects, laid out through a bindable
 * layout on the inner element named tab. Assigning Items binds the list to that layout and calls
 * Update, which writes the selection state, colors, font and column index into each TabModel so
 * the item template can bind to them. A tap runs SelectTab, which moves SelectedIndex to the
 * tapped model, restyles every item and then runs CommandChangeTab. The styling properties are
 * plain properties, so their values reach the items only on the next Update.
 */
using Xam.UI.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;
using System.Collections;
using System.Windows.Input;
using SupportLib.Helpers;

namespace Xam.UI.Plugins.Tabs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TabControl : ContentView
    {
        /// <summary>
        /// Defaults to 0. Setting it directly does not restyle the items, because no change
        /// callback is registered and Update runs only on an Items change or a tap.
        /// </summary>
        public readonly static BindableProperty SelectedIndexProperty  =  BindableProperty.Create("SelectedIndex", typeof(int), typeof(TabControl), 0, BindingMode.TwoWay, null, null, null, null, null);
        /// <summary>
        /// OnItemSourceChanged fires when a different list is assigned, but adding or removing
        /// entries inside the same list does not trigger it.
        /// </summary>
        public readonly static BindableProperty ItemsProperty                =  BindableProperty.Create("Items", typeof(IList), typeof(TabControl), default(IList), BindingMode.OneWay, null, OnItemSourceChanged, null, null);

        public readonly static BindableProperty CommandChangeTabProperty =  BindableProperty.Create("CommandChangeTab", typeof(ICommand), typeof(TabControl), default(ICommand), BindingMode.TwoWay);
        public readonly static BindableProperty CommandParameterProperty = BindableProperty.Create("CommandParameter", typeof(object), typeof(TabControl), default(object), BindingMode.TwoWay);



        /// <summary>
        /// Spacing, HorizontalOptions and BackgroundColor read and write the inner layout directly,
        /// so they rely on InitializeComponent having created it first.
        /// </summary>
        public double Spacing
        {
            get
            {
                return tab.ColumnSpacing;
            }
            set
            {
                tab.ColumnSpacing = value;
            }
        }

        public LayoutOptions HorizontalOptions
        {
            get
            {
                return tab.HorizontalOptions;
            } 
            set
            {
                tab.HorizontalOptions = value;
            } 
        }

        /// <summary>
        /// Update copies this onto each TabModel, like FontFamily, FontSize and the colors below,
        /// so a later change shows only after the next Update.
        /// </summary>
        public Thickness Padding
        {
            get;
            set;
        }

        public string FontFamily
        {
            get;
            set;
        }

        public double FontSize
        {
            get;
            set;
        }

        public Color BackgroundColor
        {
            get
            {
                return tab.BackgroundColor;
            }
            set
            {
                tab.BackgroundColor = value;
            }
        }


        /// <summary>
        /// Does nothing if FromTapped yields no TabModel. SelectedIndex is set before Update so
        /// that the new tab is the one styled as selected, and the command receives the tapped
        /// model itself rather than CommandParameter.
        /// </summary>
        private void SelectTab(object sender, EventArgs e)
        {
            TabModel tab = e.FromTapped<TabModel>();
            if (tab != null)
            {
                SelectedIndex = Items.IndexOf(tab);
                Update();
                CommandChangeTab?.Execute(tab);
            }

        }

        public Color SelectedColor
        {
            get;
            set;
        }

        public Color Color
        {
            get;
            set;
        }

        public Color SelectedTextColor
        {
            get;
            set;
        }

        public Color TextColor
        {
            get;
            set;
        }

        public int SelectedIndex
        {
            get
            {
                return (int)GetValue(SelectedIndexProperty);
            }
            set
            {
                SetValue(SelectedIndexProperty, value);
            }
        }

        /// <summary>
        /// Called by the bindable property system whenever Items is replaced with a different
        /// value.
        /// </summary>
        private static void OnItemSourceChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            TabControl control = bindable as TabControl;
            control.UpdateItems();
        }

        private void UpdateItems()
        {
            // A null list is ignored, so the layout keeps its previous items source.
            if (Items != null)
            {
                BindableLayout.SetItemsSource(tab, Items);
                Update();
            }
        }

        private void Update()
        {
            // A null Items makes the lifted comparison false, so every step is skipped. With 3
            // items and SelectedIndex 3, or with -1 from an IndexOf miss, the check passes but no
            // index matches, so every tab is drawn unselected.
            if (Items?.Count >= SelectedIndex)
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    // Entries that are not TabModel are left untouched.
                    if (Items[i] is TabModel t)
                    {
                        t.IsSelected = i == SelectedIndex;
                        t.BackgroundColor = i == SelectedIndex ? SelectedColor : Color;
                        t.TextColor = i == SelectedIndex ? SelectedTextColor : TextColor;
                        t.FontSize = FontSize;
                        t.FontFamily = FontFamily;
                        // Every tab gets SelectedColor as its line color, whatever its selection
                        // state.
                        t.LineColor = SelectedColor;
                        t.Padding = Padding;
                        // Stores the entry's position in Items, so for example the third entry
                        // gets 2.
                        t.Column = i;
                    }

                }

            }
        }

        public IList Items
        {
            get
            {
                return (IList)GetValue(ItemsProperty);
            }
            set
            {
                SetValue(ItemsProperty, value);
            }
        }

        public ICommand CommandChangeTab
        {
            get
            {
                return (ICommand)GetValue(CommandChangeTabProperty);
            }
            set
            {
                SetValue(CommandChangeTabProperty, value);
            }
        }

        public object CommandParameter
        {
            get
            {
                return GetValue(CommandParameterProperty);
            }
            set
            {
                SetValue(CommandParameterProperty, value);
            }
        }

        public TabControl()
        {
            InitializeComponent();
        }

    }



    /// <summary>
    /// Holds per-tab state written by TabControl.Update. Properties with a backing field raise
    /// PropertyChanged only when the value actually changes, while Column, FontFamily and Padding
    /// go through Bindable's Get and Set.
    /// </summary>
    public class TabModel : Bindable
    {
        /// <summary>
        /// Id and Name are plain properties that raise no change notification.
        /// </summary>
        public int Id { get; set; }

        public string Name { get; set; }

        public int Column
        {
            get
            {
                return Get<int>();
            }
            // Only this assembly or a subclass can set it, and TabControl assigns it on every
            // Update.
            protected internal set
            {
                Set(value);
            }
        }

        private bool _is_selected;
        public bool IsSelected
        {
            get
            {
                return _is_selected;
            }
            set
            {
                if (_is_selected != value)
                {
                    _is_selected = value;
                    OnPropertyChanged();
                }
            }
        }

        private Color _background_color;
        public Color BackgroundColor
        {
            get
            {
                return _background_color;
            }
            set
            {
                if (_background_color != value)
                {
                    _background_color = value;
                    OnPropertyChanged();
                }
            }
        }

        public string FontFamily
        {
            get
            {
                return Get<string>();
            }
            set
            {
                Set(value);
            }
        }

        private double _font_size;
        public double FontSize
        {
            get
            {
                return _font_size;
            }
            set
            {
                if (_font_size != value)
                {
                    _font_size = value;
                    OnPropertyChanged();
                }
            }
        }

        private Color _line_color;
        public Color LineColor
        {
            get
            {
                return _line_color;
            }
            set
            {
                if (_line_color != value)
                {
                    _line_color = value;
                    OnPropertyChanged();
                }
            }
        }

        private Color _text_color;
        public Color TextColor
        {
            get
            {
                return _text_color;
            }
            set
            {
                if (_text_color != value)
                {
                    _text_color = value;
                    OnPropertyChanged();
                }
            }
        }
        public Thickness Padding
        {
            get
            {
                return Get<Thickness>();
            }
            set
            {
                Set(value);
            }
        }
    }



}
