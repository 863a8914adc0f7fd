// Stand-in for Xamarin.Essentials.Interfaces (IPermissions) and its PermissionsImplementation
// (packages not served here): passes through to the Permissions stand-in, which grants everything.
using System.Threading.Tasks;

namespace Xamarin.Essentials.Interfaces
{
    public interface IPermissions
    {
        Task<PermissionStatus> CheckStatusAsync<TPermission>()
            where TPermission : Permissions.BasePermission, new();

        Task<PermissionStatus> RequestAsync<TPermission>()
            where TPermission : Permissions.BasePermission, new();
    }
}

namespace Xamarin.Essentials.Implementation
{
    using Xamarin.Essentials.Interfaces;

    public class PermissionsImplementation : IPermissions
    {
        public Task<PermissionStatus> CheckStatusAsync<TPermission>()
            where TPermission : Permissions.BasePermission, new()
        {
            return Permissions.CheckStatusAsync<TPermission>();
        }

        public Task<PermissionStatus> RequestAsync<TPermission>()
            where TPermission : Permissions.BasePermission, new()
        {
            return Permissions.RequestAsync<TPermission>();
        }
    }
}
