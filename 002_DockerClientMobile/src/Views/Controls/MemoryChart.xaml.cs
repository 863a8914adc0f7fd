/*
 * Draws a donut chart of free against used memory, with a percentage and three size labels.
 * Setting either bindable memory property runs Calculate, which rebuilds the chart and every label
 * from both current values, so the two values can be set in any order.
 */
using Microcharts;
using SkiaSharp;
using System.Collections.Generic;
using SupportLib.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DockerClient.Mobile.Views.Controls {
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class MemoryChart : Frame {
        /// <summary>
        /// Defaults to 0, which Calculate treats as not yet known; bindings default to two-way.
        /// </summary>
        public static readonly BindableProperty FreeMemoryProperty =
            BindableProperty.Create (nameof(FreeMemory),
                                     typeof (long),
                                     typeof (MemoryChart),
                                     defaultValue: 0L,
                                     defaultBindingMode: BindingMode.TwoWay,
                                     propertyChanged: FreeMemoryPropertyChanged);

        public long FreeMemory {
            get => (long) GetValue (FreeMemoryProperty);
            set => SetValue (FreeMemoryProperty, value);
        }

        public static readonly BindableProperty UsedMemoryProperty =
                    BindableProperty.Create (nameof(UsedMemory),
                                             typeof (long),
                                             typeof (MemoryChart),
                                             defaultValue: 0L,
                                             defaultBindingMode: BindingMode.TwoWay,
                                             propertyChanged: UsedMemoryPropertyChanged);

        public long UsedMemory {
            get => (long) GetValue (UsedMemoryProperty);
            set => SetValue (UsedMemoryProperty, value);
        }

        private static void FreeMemoryPropertyChanged (BindableObject bindable, object oldValue, object newValue) {
            ((MemoryChart) bindable).Calculate ();
        }

        private static void UsedMemoryPropertyChanged (BindableObject bindable, object oldValue, object newValue) {
            ((MemoryChart) bindable).Calculate ();
        }

        /// <summary>
        /// Builds a new donut chart on each call instead of changing the old one, and rewrites all
        /// four labels.
        /// </summary>
        public void Calculate () {
            // Until both values are nonzero, the chart and labels keep whatever they last showed.
            // For non-negative inputs this also keeps the total below from being zero.
            if (this.FreeMemory == 0 || this.UsedMemory == 0) return;

            var entries = new List<ChartEntry> {
                new ChartEntry (this.FreeMemory) {
                        // The first entry, in green, is free memory; the second, in orange, is
                        // used memory.
                        Color = SKColor.Parse ("#5eb834")
                },
                new ChartEntry (this.UsedMemory) {
                        Color = SKColor.Parse ("#f8a005")
                }
            };

            this.chart.Chart = new DonutChart {
                    BackgroundColor = SKColor.Empty,
                    Entries = entries
            };

            var total = this.FreeMemory + this.UsedMemory;
            // Integer math truncates: with 300 used and 700 free, 100 * 300 / 1000 gives 30.
            // Multiplying before dividing matters, since 300 / 1000 alone would give 0.
            var percent = 100 * this.UsedMemory / total;

            this.usedPercent.Text = $"{percent}%";
            // Each label fills a localized resource format with a size from the FileSize
            // extension.
            this.all.Text = string.Format (DockerClient.Core.Assets.Res.all_memory, total.FileSize ());
            this.used.Text = string.Format (DockerClient.Core.Assets.Res.used_memory, this.UsedMemory.FileSize ());
            this.free.Text = string.Format (DockerClient.Core.Assets.Res.free_memory, this.FreeMemory.FileSize ());
        }

        public MemoryChart () {
            this.InitializeComponent ();
        }
    }
}
