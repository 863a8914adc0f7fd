// Stand-in for the Plugin.Segmented package (not served here): the argument of
// SegmentedControl.OnSegmentSelected.
using System;

namespace Plugin.Segmented.Event
{
    public class SegmentSelectEventArgs : EventArgs
    {
        public int NewValue { get; set; }
    }
}
