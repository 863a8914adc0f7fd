/*
 * Static service locator: Configure builds the provider from a service collection, and Resolve
 * throws if Configure has not run or the type is not registered. It also carries a static event
 * that SetBus raises with a null sender and a name-and-data payload.
 */
using System;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Xam.UI
{
    public class IoCProvider
    {
        public static event EventHandler<EventData> Bus;
        public static void SetBus(EventData param)
        {
            Bus?.Invoke(null, param);

        }
        #region Properties

        public static IServiceProvider ServiceProvider { get; private set; }

        public static IConfiguration Configuration { get; private set; }

        #endregion

        public static void Configure(IServiceCollection serviceCollection)
        {
            // Builds a configuration with no sources added.
            Configuration = new ConfigurationBuilder().Build();

            ServiceProvider = serviceCollection.BuildServiceProvider();
        }

        public static T Resolve<T>()
        {
            return ServiceProvider.GetRequiredService<T>();
        }

        public class EventData
        {

            public string Name { get; set; }
            public object Data { get; set; }

        }
    }
}
