using System;
using System.Threading.Tasks;

namespace BrariTia.NdtAssistant.Foundation.Async
{
    /// <summary>
    /// Runs work items one after another on the thread pool. An exception of a work item is raised
    /// through ExceptionOccurred and not rethrown, so the task returned by Run always completes.
    /// </summary>
    public class NotifyingTask<T>
    {
        private readonly T _state;
        private readonly object _sync = new object();
        private Task _tail = Task.CompletedTask;

        public NotifyingTask(T state)
        {
            _state = state;
        }

        public event EventHandler<Exception>? ExceptionOccurred;

        public Task Run(Func<Task> work)
        {
            lock (_sync)
            {
                _tail = _tail.ContinueWith(_ => RunAndReport(work), TaskScheduler.Default).Unwrap();
                return _tail;
            }
        }

        private async Task RunAndReport(Func<Task> work)
        {
            try
            {
                await work();
            }
            catch (Exception e)
            {
                ExceptionOccurred?.Invoke(this, e);
            }
        }
    }
}
