// Stand-in for the Android host: the main thread's message queue (android.os.Looper and Handler).
// The host's main thread runs it; RunUntilIdle drains it after every command.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;

namespace Android.OS
{
    public sealed class Looper
    {
        private readonly ConcurrentQueue<Action> _queue = new ConcurrentQueue<Action>();
        private readonly SemaphoreSlim _signal = new SemaphoreSlim(0);
        private readonly Thread _thread;

        private Looper(Thread thread)
        {
            _thread = thread;
        }

        public static Looper MainLooper { get; private set; } = null!;

        public bool IsCurrentThread => Thread.CurrentThread == _thread;

        /// <summary>
        /// Makes the calling thread the main thread: its queue gets Device.BeginInvokeOnMainThread,
        /// timers and the continuations of awaits started on it.
        /// </summary>
        public static void PrepareMainLooper()
        {
            MainLooper = new Looper(Thread.CurrentThread);
            ThreadPool.GetMaxThreads(out var maxWorkers, out _);
            ThreadPool.GetAvailableThreads(out var freeWorkers, out _);
            _busyBeforeStart = maxWorkers - freeWorkers;
            SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext(MainLooper));
        }

        public void Post(Action action)
        {
            _queue.Enqueue(action);
            _signal.Release();
        }

        /// <summary>
        /// Runs queued work until the queue stayed empty and no thread-pool work ran for <paramref name="quiet"/>
        /// (so short background tasks come back first), or until <paramref name="limit"/> has passed.
        /// Exceptions thrown by queued work propagate to the caller, as a crash of the main thread.
        /// </summary>
        public bool RunUntilIdle(TimeSpan quiet, TimeSpan limit)
        {
            var total = Stopwatch.StartNew();
            var idle = Stopwatch.StartNew();
            while (total.Elapsed < limit)
            {
                if (_queue.TryDequeue(out var action))
                {
                    _signal.Wait(0);
                    action();
                    idle.Restart();
                    continue;
                }

                if (BackgroundWorkRunning())
                {
                    idle.Restart();
                }
                else if (idle.Elapsed >= quiet)
                {
                    return true;
                }

                _signal.Wait(5);
            }

            return false;
        }

        /// <summary>Runs what is queued now, without waiting for more.</summary>
        public void RunPending()
        {
            var count = _queue.Count;
            while (count-- > 0 && _queue.TryDequeue(out var action))
            {
                _signal.Wait(0);
                action();
            }
        }

        // Pool threads that were busy before the main looper started (a test runner's, say) are not the app's work.
        private static int _busyBeforeStart;

        private static bool BackgroundWorkRunning()
        {
            ThreadPool.GetMaxThreads(out var maxWorkers, out _);
            ThreadPool.GetAvailableThreads(out var freeWorkers, out _);
            return ThreadPool.PendingWorkItemCount > 0 || maxWorkers - freeWorkers > _busyBeforeStart;
        }

        private sealed class LooperSynchronizationContext : SynchronizationContext
        {
            private readonly Looper _looper;

            public LooperSynchronizationContext(Looper looper)
            {
                _looper = looper;
            }

            public override void Post(SendOrPostCallback d, object? state) => _looper.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object? state)
            {
                if (_looper.IsCurrentThread)
                {
                    d(state);
                    return;
                }

                using var done = new ManualResetEventSlim();
                Exception? error = null;
                _looper.Post(() =>
                {
                    try
                    {
                        d(state);
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                done.Wait();
                if (error != null)
                {
                    throw error;
                }
            }

            public override SynchronizationContext CreateCopy() => this;
        }
    }

    public class Handler
    {
        private readonly Looper _looper;

        public Handler(Looper looper)
        {
            _looper = looper;
        }

        public bool Post(Action action)
        {
            _looper.Post(action);
            return true;
        }
    }
}
