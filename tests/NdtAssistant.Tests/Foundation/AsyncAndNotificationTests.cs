/*
 * Tests three foundation helpers. NotifyingTask queues work so each job starts only after the
 * previous one ends, and it raises ExceptionOccurred instead of faulting the task it returns.
 * PatientUpdater, while a job runs, keeps only the newest of the updates queued behind it.
 * OnChangeOf reacts to the change of one named property and ignores the others.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BrariTia.NdtAssistant.Foundation;
using BrariTia.NdtAssistant.Foundation.Async;
using Xunit;

namespace NdtAssistant.Tests.Foundation
{
    public class AsyncAndNotificationTests
    {
        [Fact]
        public async Task NotifyingTaskRunsWorkInOrderAndReportsExceptions()
        {
            var task = new NotifyingTask<object>(new object());
            var reported = new List<Exception>();
            var order = new List<int>();
            task.ExceptionOccurred += (_, e) => reported.Add(e);

            // The first job throws after 50 ms, yet the second still waits for it, so the order is
            // 1, 2 and not 2, 1. Task.WhenAll does not throw, because the exception goes only to
            // the event.
            var first = task.Run(async () => { await Task.Delay(50); order.Add(1); throw new FormatException(); });
            var second = task.Run(() => { order.Add(2); return Task.CompletedTask; });
            await Task.WhenAll(first, second);

            Assert.Equal(new[] { 1, 2 }, order);
            Assert.IsType<FormatException>(Assert.Single(reported));
        }

        [Fact]
        public async Task PatientUpdaterRunsOnlyTheLatestPendingUpdate()
        {
            var task = new NotifyingTask<object>(new object());
            var updater = new PatientUpdater<object>(task);
            var running = new ManualResetEventSlim();
            var release = new ManualResetEventSlim();
            var ran = new List<int>();

            // running.Wait makes sure job 1 is under way before 2, 3 and 4 are queued. Each new
            // Update replaces the pending one, so only 4 is left when release lets job 1 finish.
            updater.Update(() => { running.Set(); release.Wait(); ran.Add(1); });
            running.Wait();
            updater.Update(() => ran.Add(2));
            updater.Update(() => ran.Add(3));
            updater.Update(() => ran.Add(4));
            release.Set();
            // The updater shares this NotifyingTask, so a Run queued after it completes only once
            // job 4 has run.
            await task.Run(() => Task.CompletedTask);

            Assert.Equal(new[] { 1, 4 }, ran);
        }

        private class ViewModel : NotificationObject
        {
            /// <summary>
            /// The setters store nothing and only raise a change notification, which is all the
            /// test needs. Both getters return 0.
            /// </summary>
            public int A { get => 0; set => OnPropertyChanged(); }
            public int B { get => 0; set => OnPropertyChanged(); }
        }

        [Fact]
        public void OnChangeOfFiresOnlyForItsProperty()
        {
            var vm = new ViewModel();
            var calls = 0;
            vm.OnChangeOf(v => v.A).Do(_ => calls++);

            vm.B = 1;
            Assert.Equal(0, calls);
            vm.A = 1;
            Assert.Equal(1, calls);
        }
    }
}
