/*
 * Loads a local index.html into a WebView, and the test handler writes the view model's Command
 * output into it by evaluating a term.write script.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using DockerClient.Core.ViewModels;
using DockerClient.Mobile.Interfaces;
using Xam.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DockerClient.Mobile.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TerminalPage : BasePage<TerminalPageViewModel>
    {
        public TerminalPage()
        {
            this.InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // DependencyService supplies the platform's own IBaseUrl implementation, which gives
            // the base location of the page.
            web.Source = new UrlWebViewSource { Url = Path.Combine(DependencyService.Get<IBaseUrl>().Get(), "index.html") };

            await Task.Delay(2000);
        }

        async void test(object sender, EventArgs e)
        {
            var output = this.ViewModel.Command();
            // Backslashes are escaped first so later escapes aren't doubled; a null result becomes
            // empty; a'b becomes a\'b.
            var escaped = (output ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
            string script = "term.write('Hello from \x1b[1;3;31mxterm.js\x1b[0m $ " + escaped + "')";
            
            await web.EvaluateJavaScriptAsync(script);
        }
    }
}
