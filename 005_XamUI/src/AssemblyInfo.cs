using Xamarin.Forms;

[assembly: XmlnsDefinition("http://xam.xamarin.ru", "Xam.UI")]
[assembly: XmlnsDefinition("http://xam.xamarin.ru", "Xam.UI.AttachedProperties")]
[assembly: XmlnsDefinition("http://xam.xamarin.ru", "Xam.UI.Controls")]
[assembly: XmlnsDefinition("http://xam.xamarin.ru", "Xam.UI.Plugins.NavBar")]
