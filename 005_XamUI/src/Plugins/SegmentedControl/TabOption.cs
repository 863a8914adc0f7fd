/*
 * A selectable segment option whose IsSelected raises a change notification only when the value
 * actually changes, so repeated assignments of the same value stay silent.
 */
using SupportLib.Helpers;

namespace Xam.UI.Plugins.SegmentedControl
{
    public class TabOption : Bindable
    {
        private bool _is_selected;

        public int Id { get; set; }

        public string Name { get; set; }

        public bool IsSelected
        {
            get => _is_selected;
            set
            {
                if (_is_selected != value)
                {
                    _is_selected = value;
                    OnPropertyChanged(nameof(IsSelected));
                }
            }
        }
    }
}
