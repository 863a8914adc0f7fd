/*
 * Checks validation in the edit view models. Each connection field is required on its own, and the
 * registry and docker login forms flag the fields left empty. View models are resolved from the
 * app's container after TestPhone.Home, and the connection and registry ones are primed through
 * OnPagePushing before Validate.
 */
using System.Threading.Tasks;
using DockerClient.Core.Models;
using DockerClient.Core.ViewModels.Devices;
using DockerClient.Core.ViewModels.Futures.Docker;
using DockerClient.Core.ViewModels.Futures.Docker.Registry;
using Xunit;

namespace DockerClient.Tests
{
    public class ValidationTests
    {
        [Fact]
        public void ConnectionFieldsAreEachRequired()
        {
            TestPhone.Home();
            var viewModel = TestPhone.Resolve<DeviceEditPageViewModel>();
            var model = new ConnectionModel { ConnectionName = "n", Host = "h", UserName = "u", Port = 22 };
            // Later changes to this same model instance are seen by Validate without pushing the
            // page again.
            viewModel.OnPagePushing(new TaskCompletionSource<ConnectionModel>(), model);
            Assert.True(viewModel.Validate());
            Assert.Null(viewModel.NameError);

            model.ConnectionName = "";
            // Port 0 counts as missing, like an empty name. The host is still set and stays
            // without an error, so errors are set field by field.
            model.Port = 0;
            Assert.False(viewModel.Validate());
            Assert.NotNull(viewModel.NameError);
            Assert.NotNull(viewModel.PortError);
            Assert.Null(viewModel.HostError);

            model.ConnectionName = "n";
            model.Port = 22;
            model.Host = null;
            // Null and empty both count as missing. The name error from the previous round must be
            // cleared now that the name is valid again.
            model.UserName = "";
            Assert.False(viewModel.Validate());
            Assert.Equal((true, true, true), (viewModel.NameError == null, viewModel.HostError != null, viewModel.UserNameError != null));
        }

        [Fact]
        public void RegistryAndDockerLoginNeedTheirFields()
        {
            TestPhone.Home();
            var registry = TestPhone.Resolve<RegistryEditPageViewModel>();
            registry.OnPagePushing(new RegistryCred());
            registry.Name.Data = "hub";
            registry.Login.Data = "user";
            registry.Password.Data = "secret";
            Assert.True(registry.Validate());

            // Index 1 is the choice that needs a host. With the host empty, validation fails and
            // Host is marked invalid until it is filled.
            registry.SelectedIndex = 1;
            Assert.False(registry.Validate());
            Assert.False(registry.Host.IsValid);
            registry.Host.Data = "http://127.0.0.1:5000/";
            Assert.True(registry.Validate());

            var login = TestPhone.Resolve<DockerLoginPageViewModel>();
            login.Login.Data = "user";
            // Only the password is missing, so only the password is flagged.
            Assert.False(login.Validate());
            Assert.Equal((true, false), (login.Login.IsValid, login.Password.IsValid));
            login.Password.Data = "secret";
            Assert.True(login.Validate());
        }
    }
}
