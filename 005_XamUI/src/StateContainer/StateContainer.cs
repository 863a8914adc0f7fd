using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Xam.UI.StateContainer {
    [ContentProperty("Conditions")]

    public class StateContainer : ContentView {
        public List<StateCondition> Conditions { get; set; } = new List<StateCondition>();

        public static readonly BindableProperty StateProperty = BindableProperty.Create(
            propertyName: "State",
            returnType: typeof(object),
            declaringType: typeof(StateContainer),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: StateChanged
        );
        public static void Init() {
            // manual trigger to make sure all assemblies are loaded correctly
            // since statecontainer is loaded dynamically, xaml loading might be too fast for the nested statecond states to load
        }

        static async void StateChanged(BindableObject bindable , object oldValue , object newValue) {
            if(bindable is StateContainer stateContainer){
                await stateContainer.ChooseStateProperty(newValue);
            }            
        }
        public object State {
            get {
                return GetValue(StateProperty);
            }
            set {
                SetValue(StateProperty, value);
            }
        }

        private async Task ChooseStateProperty(object newValue) {
            if (Conditions==null || Conditions?.Count == 0) {
                return;
            }

            try {
                
                foreach (var stateCondition in Conditions.Where(stateCondition =>
                       stateCondition.State != null
                       && stateCondition.State.ToString().Equals(newValue?.ToString())
                   )) {
                    if(Content != null)
                        await Task.Delay(30);

                    // a state set during the delay has chosen its own content: this one is stale
                    if (!Equals(State, newValue))
                        break;

                    Content = stateCondition.Content;
                    break;
                }
            } catch (Exception) {
                // xaml for this statecontainer is not loaded
            }
        }
    }
}
