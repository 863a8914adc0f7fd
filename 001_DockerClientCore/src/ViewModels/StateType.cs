/*
 * State kinds for view models; Popup is the only member, with value zero.
 */
namespace DockerClient.Core.ViewModels
{
    public enum StateType
    {
        Popup,
    }
}
