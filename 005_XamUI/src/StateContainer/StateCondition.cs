/*
 * Pairs a state value with the view shown for it.
 */
using Xamarin.Forms;

namespace Xam.UI.StateContainer {
    [ContentProperty("Content")]

    public class StateCondition : View {
        public object State { get; set; }
        public View Content { get; set; }
    }
}
