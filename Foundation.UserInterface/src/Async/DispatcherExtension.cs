using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BrariTia.NdtAssistant.Foundation.UserInterface.Async
{
    public static class DispatcherExtension
    {
        /// <summary>
        /// Runs the action on the main thread and returns once it has run; on the main thread it
        /// runs at once. An exception of the action is rethrown to the caller.
        /// </summary>
        public static void InvokeOnMainThreadBlocking(this IDispatcher dispatcher, Action action)
        {
            if (!dispatcher.IsInvokeRequired)
            {
                action();
                return;
            }

            var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            dispatcher.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    action();
                    done.SetResult(true);
                }
                catch (Exception e)
                {
                    done.SetException(e);
                }
            });
            done.Task.GetAwaiter().GetResult();
        }
    }
}
