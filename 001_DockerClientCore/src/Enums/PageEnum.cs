/*
 * Names the app's pages, each with an explicit number, so a member keeps its value when entries
 * are added or reordered.
 */
namespace DockerClient.Core.Enums
{
    public enum PageEnum
    {
        DeviceList = 0,
        DeviceEdit = 1,
        DeviceDetail = 2,
        QrScanPage = 3,
        QrExportPage = 4,
        SettingsPage = 5,
        Terminal = 6,
        SFTP = 7,
        ExecuteCommandPage = 8,
        TextEditor = 9,
        Docker = 10,
        Users = 11,
        UserDetail = 12,
        DockerImageDetail = 13,
        DockerContainerDetail = 14,
        DockerContainerLogs = 15,
        DockerLogin = 16,
        DockerSearchImages = 17,
        DockerNetworks = 18,
        DockerNetworkDetail = 19,
        DockerVolumes = 20,
        DockerVolumeDetail = 21,
        DockerRegistry = 22,
        RegistryEdit = 23,
        RegistryDetail = 24,
        RegistryManifest = 25,
        /// <summary>
        /// ProPage holds the highest value, 26; the values 0 to 26 have no gaps.
        /// </summary>
        ProPage = 26,
    }
}
