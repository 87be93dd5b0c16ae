using System;
using System.Threading.Tasks;

namespace BrariTia.NdtAssistant.Foundation.Async
{
    /// <summary>
    /// Schedules updates on a NotifyingTask; while one is waiting to run, a newer update replaces it,
    /// so only the latest request runs after the current one.
    /// </summary>
    public class PatientUpdater<T>
    {
        private readonly NotifyingTask<T> _task;
        private readonly object _sync = new object();
        private Action? _pending;

        public PatientUpdater(NotifyingTask<T> task)
        {
            _task = task;
        }

        public void Update(Action update)
        {
            lock (_sync)
            {
                var isScheduled = _pending != null;
                _pending = update;
                if (isScheduled)
                    return;
            }

            _task.Run(() =>
            {
                Action next;
                lock (_sync)
                {
                    next = _pending!;
                    _pending = null;
                }

                next();
                return Task.CompletedTask;
            });
        }
    }
}
