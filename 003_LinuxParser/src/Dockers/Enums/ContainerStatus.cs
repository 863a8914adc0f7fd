/*
 * Lists two container states as an enum: running or exited.
 */
namespace LinuxParser.Dockers.Enums
{
	public enum ContainerStatus
	{
		Running,
		Exited
	}
}
