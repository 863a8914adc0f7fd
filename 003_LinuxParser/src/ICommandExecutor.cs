namespace LinuxParser
{
	public interface ICommandExecutor
	{
		string Execute(string command);

		/// <summary>
		/// Runs the command with the input on its standard input: the way passwords are given, as a
		/// command line can be read by every user of the server while it runs.
		/// </summary>
		string Execute(string command, string input);
	}
}
