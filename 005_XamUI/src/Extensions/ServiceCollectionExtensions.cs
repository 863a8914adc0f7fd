using Microsoft.Extensions.DependencyInjection;
using Xam.UI.Core;
using Xamarin.Forms;

namespace Xam.UI.Extensions
{
    public static class ServiceCollectionExtensions
    {
        /// <summary>
        /// Registers the page's view model and the page under the route.
        /// </summary>
        public static IServiceCollection RegisterForNavigation<TViewModel, TPage>(this IServiceCollection services, string route)
            where TViewModel : BaseViewModel
            where TPage : Page
        {
            services.AddTransient<TViewModel>();
            Routing.RegisterRoute(route, typeof(TPage));
            return services;
        }
    }
}
