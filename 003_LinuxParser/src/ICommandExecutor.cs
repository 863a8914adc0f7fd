namespace LinuxParser
{
	public interface ICommandExecutor
	{
		string Execute(string command);
	}
}
