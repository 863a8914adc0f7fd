/*
 * Lists the states a send operation can report, from None to Success.
 */
namespace SupportLib.Enums
{
    public enum SendDataState
    {
        None,
        Default,
        Loading,
        Error,
        Success
    }
}
