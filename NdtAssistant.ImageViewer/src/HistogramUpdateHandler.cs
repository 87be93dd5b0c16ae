/*
 * Recomputes an image's histogram through a patient updater wrapping a notifying task, and raises
 * HistogramChanged only when the result differs from the histogram last kept. Update queues the
 * work; UpdateInternal fetches the histogram, compares it by length and then bin by bin, and swaps
 * it in before notifying.
 */
using System;
using System.Diagnostics;
using System.Threading;
using ObriTia.ImageHandling;
using BrariTia.NdtAssistant.Foundation.Async;

namespace BrariTia.NdtAssistant.ImageViewer
{
    public class HistogramUpdateHandler
    {
        private readonly NotifyingTask<object> _histogramUpdateTask;
        private readonly PatientUpdater<object> _histogramUpdater;
        private Histogram _currentHistogram;

        public HistogramUpdateHandler()
        {
            _currentHistogram = Histogram.Empty;

            _histogramUpdateTask = new NotifyingTask<object>(new object());
            _histogramUpdater = new PatientUpdater<object>(_histogramUpdateTask);

            // Exceptions reported by the task go to the debugger log under the Error category,
            // then Debugger.Break halts an attached debugger.
            _histogramUpdateTask.ExceptionOccurred += (sender, exception) =>
            {
                Debugger.Log(0, "Error",
                             $"[{GetType().Name}] An exception occurred: {exception.GetType().Name}\n{exception}");

                Debugger.Break();
            };
        }

        public void Update(IBaseImage image)
        {
            // Images without a histogram are ignored, so no event is raised and the stored
            // histogram stays as it was.
            if (image is IHasHistogram hasHistogram)
            {
                _histogramUpdater.Update(() =>
                {
                    UpdateInternal(hasHistogram);
                });
            }
        }

        public event EventHandler<Histogram>? HistogramChanged;

        private void UpdateInternal(IHasHistogram image)
        {
            var histogram = image.GetHistogram(1023);

            // A length change alone counts as a change, and returning here skips the bin loop,
            // which could read past the end of a shorter stored array.
            if (histogram.Length != _currentHistogram.Length)
            {
                Interlocked.Exchange(ref _currentHistogram, histogram);
                HistogramChanged?.Invoke(this, histogram);

                return;
            }

            for (int i = 0; i < histogram.Length; i++)
            {
                if (_currentHistogram[i] != histogram[i])
                {
                    Interlocked.Exchange(ref _currentHistogram, histogram);
                    HistogramChanged?.Invoke(this, histogram);

                    return;
                }
            }
        }
    }
}
