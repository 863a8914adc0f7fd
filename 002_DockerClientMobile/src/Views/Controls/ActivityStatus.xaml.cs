/*
 * Colours a box from the container status bound to State. The colour is assigned only in the
 * change callback.
 */
using LinuxParser.Dockers.Enums;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DockerClient.Mobile.Views.Controls
{
    /// <summary>
    /// A container's status as a coloured mark: green while running, red once exited.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivityStatus : BoxView
    {
        /// <summary>
        /// The default is Exited. Setting State to Exited therefore raises no change, and the box
        /// keeps its initial colour until some other status arrives.
        /// </summary>
        public static readonly BindableProperty StateProperty = BindableProperty.Create("State", typeof(ContainerStatus), typeof(ActivityStatus), ContainerStatus.Exited, propertyChanged: StatePropertyChanged);

        public ActivityStatus()
        {
            InitializeComponent();
        }

        public ContainerStatus State
        {
            get { return (ContainerStatus)GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }

        /// <summary>
        /// Every status other than Running turns the box red, not only Exited.
        /// </summary>
        static void StatePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((ActivityStatus)bindable).Color = (ContainerStatus)newValue == ContainerStatus.Running ? Color.Green : Color.Red;
        }
    }
}
