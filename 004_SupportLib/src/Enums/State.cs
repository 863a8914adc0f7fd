/*
 * Lists view states, including loading, saving, errors and access failures.
 */
namespace SupportLib.Enums
{
	public enum State
	{
		None,
		Loading,
		Saving,
		Success,
		Error,
		Empty,
		Custom,
		NoInternet,
		Unauthorized,
		Forbidden
	}
}
