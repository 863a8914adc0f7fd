/*
 * Declares asynchronous Docker operations on images and containers, such as listing, getting
 * details, deleting and starting them, plus a version query.
 */
using LinuxParser.Dockers.Models;
using System.Collections.Generic;
using System.Threading.Tasks;


namespace LinuxParser.Dockers
{
	public interface IDockerRepository
	{
		Task<List<DockerImage>> Images();
		Task<DockerImageDetail> ImageDetail(string imageId);
		Task<bool> DeleteImage(string imageId);
		Task<bool> GetImage(string imageName);
		Task ImageStart(string imageNameWithParameters);
		Task<List<DockerContainer>> Containers();
		/// <summary>
		/// Takes no container id and returns a list, unlike ImageDetail, which takes one id.
		/// </summary>
		Task<List<DockerContainerDetail>> ContainerDetail();
		Task DeleteContainer(string containerId);
		Task ContainerStart(string containerId);
		Task<string> Version();
	}
}
