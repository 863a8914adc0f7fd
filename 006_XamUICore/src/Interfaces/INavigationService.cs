/*
 * Navigation contract: push by enum page or by URL with parameters, pop one page, pop to the root,
 * or push modally.
 */
using System;
using System.Threading.Tasks;

namespace Xam.UI.Core.Interfaces
{
    public interface INavigationService
    {
        Task Push(Enum page, params object[] parameters);

        Task Push(string url, params object[] parameters);

        Task Pop();

        Task PopToRoot();

        Task PushModal(Enum page, params object[] parameters);
    }
}
