/*
 * Navigates through Shell for normal pages and through the Rg popup stack for modal pages. After
 * each push it hands the parameters to the new page's view model through OnPagePushing. A popup
 * route may carry a query string, which is parsed and written into the properties named by the
 * page's QueryProperty attributes before the popup is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Services;
using Xam.UI.Core.Interfaces;
using Xamarin.Forms;

namespace Xam.UI.Services.Navigation
{
    public class NavigationService : INavigationService
    {
        public Task Pop()
        {
            return Shell.Current.Navigation.PopAsync();
        }

        public Task PopToRoot()
        {
            return Shell.Current.Navigation.PopToRootAsync();
        }

        /// <summary>
        /// Enum values map to routes by their names.
        /// </summary>
        public virtual Task Push(Enum page, params object[] parameters)
        {
            return this.Push(page.ToString(), parameters);
        }

        public async Task Push(string url, params object[] parameters)
        {
            await Shell.Current.GoToAsync(url);

            // Takes the top of Shell's navigation stack once navigation finishes. The pushed
            // page's BindingContext must implement IBasePageViewModel, or the cast throws.
            var pushed = Shell.Current.Navigation.NavigationStack.LastOrDefault();

            if (pushed != null)
                ((IBasePageViewModel)pushed.BindingContext).OnPagePushing(parameters);
        }
        public async Task PushModal(Enum page, params object[] parameters)
        {
            // Creates the popup from its registered route rather than through Shell navigation.
            var popup = GetElementFromRouting<Rg.Plugins.Popup.Pages.PopupPage>(page.ToString());
            
            await PopupNavigation.Instance.PushAsync(popup, true);

            var pushed = PopupNavigation.Instance.PopupStack.LastOrDefault();

            if (pushed != null)
                ((IBasePageViewModel)pushed.BindingContext).OnPagePushing(parameters);

        }

        public async Task PushPopup(string page, params object[] parameters)
        {
        }

        /// <summary>
        /// Splits on '?'. With a query, it creates the registered content and copies values into
        /// the public writable properties named by its QueryProperty attributes. A QueryId absent
        /// from the query still writes null to its property.
        /// </summary>
        private T GetElementFromRouting<T>(string routeWithParams) where T : Element
        {
            var tokens = routeWithParams.Split('?');

            if (tokens.Length > 1)
            {

                // With more than one '?', everything between the first and the last separator is
                // dropped.
                string route = tokens.FirstOrDefault();
                string queryString = tokens.LastOrDefault();


                Dictionary<string, string> keyValues = ParseQueryString(queryString);

                T element = (T)Routing.GetOrCreateContent(route);

                var attributes = (QueryPropertyAttribute[])Attribute.GetCustomAttributes(element.GetType(), typeof(QueryPropertyAttribute));

                if (attributes?.Length > 0)
                {
                    foreach (var attribute in attributes)
                    {
                        keyValues.TryGetValue(attribute.QueryId, out string value);

                        var property = element.GetType().GetProperty(attribute.Name, BindingFlags.Instance | BindingFlags.Public);

                        if (null != property && property.CanWrite)
                        {
                            property.SetValue(element, value, null);
                        }

                    }

                }

                return element;

            }
            else
            {
                return (T)Routing.GetOrCreateContent(routeWithParams);
            }
        }

        private Dictionary<string, string> ParseQueryString(string query)
        {
            if (query.StartsWith("?", StringComparison.Ordinal))
            {
                query = query.Substring(1);
            }

            var parts = new Dictionary<string, string>();
            if (query == null)
            {
                return parts;
            }
            // Pairs without exactly one '=' are skipped, a repeated key keeps its last value, and
            // no URL decoding is done. For example, 'id=5&x&id=7' yields id=7.
            foreach (var s in query.Split('&'))
            {
                var kvPair = s.Split('=');

                if (kvPair.Length == 2)
                {

                    parts[kvPair[0]] = kvPair[1];

                }

            }
            return parts;
        }
    }
}
