/*
 * View model for the network detail page, typed on NetworkDetailState through its
 * StatePageViewModel base.
 */
using LinuxParser.Dockers.Commands.Networks;
using LinuxParser.Dockers.Interfaces;
using LinuxParser.Dockers.Models;
using Xam.UI.StateContainer;

namespace DockerClient.Core.ViewModels.Futures.Docker.Networks
{
    public class NetworkDetailPageViewModel : StatePageViewModel<NetworkDetailState>
    {
        
        #region Constructors

        public NetworkDetailPageViewModel(IDockerService service)
        {
            Service = service;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Get-only, so the service passed to the constructor stays fixed for the whole life of
        /// this view model.
        /// </summary>
        public IDockerService Service { get; }

        #endregion
    }
}
