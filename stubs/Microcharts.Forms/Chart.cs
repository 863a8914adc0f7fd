// Stand-in for the Microcharts package (not served here): the chart model this app fills in.
// Charts are not drawn; the values are only kept for a host to print.
using System.Collections.Generic;
using System.Linq;
using SkiaSharp;

namespace Microcharts
{
    public class ChartEntry
    {
        public ChartEntry(float value)
        {
            Value = value;
        }

        public float Value { get; }

        public SKColor Color { get; set; } = SKColors.Black;
    }

    public abstract class Chart
    {
        public SKColor BackgroundColor { get; set; } = SKColors.White;

        public IEnumerable<ChartEntry> Entries { get; set; } = Enumerable.Empty<ChartEntry>();
    }

    public class DonutChart : Chart
    {
    }
}
