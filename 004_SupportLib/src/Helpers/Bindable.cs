/*
 * Keeps every property value in one dictionary keyed by property name, so a property needs no
 * backing field.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SupportLib.Helpers
{
    /// <summary>
    /// INotifyPropertyChanged base; Get and Set keep values by the calling property's name.
    /// </summary>
    public class Bindable : INotifyPropertyChanged
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected T Get<T>([CallerMemberName] string propertyName = null)
        {
            // A name that was never set gives default(T). A stored value must be of type T, or the
            // cast fails.
            return _values.TryGetValue(propertyName, out var value) ? (T)value : default;
        }

        protected void Set<T>(T value, [CallerMemberName] string propertyName = null)
        {
            // A name that has never been set always stores and notifies. Example: the first
            // Set(false) on a bool raises PropertyChanged even though Get already returned false.
            if (_values.TryGetValue(propertyName, out var old) && Equals(old, value))
                return;

            _values[propertyName] = value;
            OnPropertyChanged(propertyName);
        }
    }
}
