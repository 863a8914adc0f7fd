/*
 * Runs a task without awaiting it. The async void wrapper catches the task's exception and passes
 * it to onException, or drops it when no handler is given.
 */
using System;
using System.Threading.Tasks;

namespace SupportLib.Extensions
{
    public static class TaskExtensions
    {
        public static async void SafeFireAndForget(this Task task, bool returnToCallingContext, Action<Exception> onException = null)
        {
            try
            {
                await task.ConfigureAwait(returnToCallingContext);
            }
            catch (Exception ex)
            {
                onException?.Invoke(ex);
            }
        }
    }
}
