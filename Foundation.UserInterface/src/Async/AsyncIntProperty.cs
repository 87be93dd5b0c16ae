using System;
using System.Threading.Tasks;
using BrariTia.NdtAssistant.Foundation.Async;

namespace BrariTia.NdtAssistant.Foundation.UserInterface.Async
{
    /// <summary>
    /// An int read at once and written through a NotifyingTask, so a write waits for the work
    /// queued before it; readers may see the old value until that write has run.
    /// </summary>
    public class AsyncIntProperty<T>
    {
        private readonly NotifyingTask<T> _task;
        private readonly Func<int> _get;
        private readonly Action<int> _set;

        public AsyncIntProperty(NotifyingTask<T> task, Func<int> get, Action<int> set)
        {
            _task = task;
            _get = get;
            _set = set;
        }

        public int GetValue()
        {
            return _get();
        }

        public void BeginSetValue(int value)
        {
            _ = _task.Run(() =>
            {
                _set(value);
                return Task.CompletedTask;
            });
        }
    }
}
