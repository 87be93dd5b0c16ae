/*
 * Keeps a back/forward navigation history of resolved documents. GoTo opens an identifier through
 * the content resolver, drops any forward steps beyond the current position, appends the new step
 * and moves to it. GoBack and GoForward only move the position index along the history. Every
 * position change raises PageChanged, so listeners see each navigation.
 */
using System;
using BrariTia.Foundation.DocumentBrowser.Contracts;
using BrariTia.NdtAssistant.Foundation;

namespace BrariTia.Foundation.DocumentBrowser
{
    public class DocumentBrowser
    {
        private readonly IContentResolver _contentResolver;
        private readonly int _historyCapacity = 20;
        /// <summary>
        /// -1 means no page has been visited yet, and CurrentDocument then falls back to a
        /// BlankDocument.
        /// </summary>
        private int _currentPosition = -1;

        public DocumentBrowser(IContentResolver contentResolver)
        {
            _contentResolver = contentResolver;
            History = new CircularBuffer<IHistoryStep>(_historyCapacity);
        }

        public CircularBuffer<IHistoryStep> History { get; }
        public int CurrentPosition
        {
            get => _currentPosition;
            private set
            {
                _currentPosition = value;
                PageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public IDocument CurrentDocument => !History.IsEmpty && CurrentPosition >= 0 ? History[CurrentPosition].Document : new BlankDocument();

        public bool CanGoBack => CurrentPosition > 0;
        /// <summary>
        /// The tip is Size - 1, so with an empty history both values are -1 and forward navigation
        /// is refused.
        /// </summary>
        public bool CanGoForward => CurrentPosition < CurrentHistoryTip();

        public event EventHandler<EventArgs> PageChanged;
        
        public void GoTo(string resourceIdentifier)
        {
            var document = _contentResolver.Open(resourceIdentifier);
            PushHistory(new HistoryStep(resourceIdentifier, document));

            // After the push the new step is the last entry, so the position moves to the tip.
            CurrentPosition = CurrentHistoryTip();
        }

        public void GoForward()
        {
            Verify.Assert(CanGoForward, "CurrentPosition must be below the tip of History.");
            CurrentPosition += 1;
        }

        public void GoBack()
        {
            Verify.Assert(CanGoBack, "CurrentPosition must be greater then zero.");
            CurrentPosition -= 1;
        }

        private void PushHistory(IHistoryStep step)
        {
            ChopHistoryToCurrentPosition();
            History.PushBack(step);
        }

        private void ChopHistoryToCurrentPosition()
        {
            // Counts the forward steps beyond the current page: with 5 steps (tip 4) at position
            // 2, two are popped and the new step lands at index 3. Initially the tip and position
            // are both -1, so nothing is popped.
            var steps = CurrentHistoryTip() - CurrentPosition;
            PopHistory(steps);
        }

        private void PopHistory(int steps)
        {
            Verify.Assert<IndexOutOfRangeException>(steps == 0 || steps <= CurrentHistoryTip(), $"{steps} should be smaller or equal {nameof(CurrentHistoryTip)}."); 

            // Pops from the back, so only entries after the current position are removed.
            for (var i = steps; i > 0; i--)
            {
                History.PopBack();
            }
        }

        private int CurrentHistoryTip()
        {
            return History.Size - 1;
        }
    }
}
