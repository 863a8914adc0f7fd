/*
 * Application base whose ApplyServices lets subclasses register services, then pages, before the
 * service locator is built. It must run before any page resolves its view model through
 * IoCProvider.
 */
using Microsoft.Extensions.DependencyInjection;
using Xamarin.Forms;

namespace Xam.UI
{
    public class XamApplication : Application {
        public void ApplyServices(IServiceCollection services)
        {
            RegisterServices(services);
            RegisterPages(services);
            IoCProvider.Configure(services);
        }
        protected virtual void RegisterServices(IServiceCollection services)
        {
        }

        protected virtual void RegisterPages(IServiceCollection services)
        {
        }
    }
}
