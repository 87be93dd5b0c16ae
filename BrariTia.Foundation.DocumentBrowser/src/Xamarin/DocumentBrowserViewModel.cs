/*
 * Mirrors the browser's current document into Title and Content, using the DocumentRenderer to
 * build the view, and turns browser navigation into three commands. The constructor subscribes to
 * PageChanged and then renders once. Each later page change renders again on the main thread and
 * makes back and forward check again whether they can run. Setting HomePage navigates only while
 * CurrentPosition is negative.
 */
using System.Windows.Input;
using BrariTia.NdtAssistant.Foundation;
using Xamarin.Forms;

namespace BrariTia.Foundation.DocumentBrowser.Xamarin
{
    /// <summary>
    /// Shows the browser's current document and offers back, forward and home.
    /// </summary>
    public class DocumentBrowserViewModel : NotificationObject
    {
        private readonly DocumentBrowser _browser;
        private readonly IDispatcher _dispatcher;
        private readonly DocumentRenderer _renderer;
        private string _homePage = string.Empty;
        private string _title = string.Empty;
        private View? _content;

        public DocumentBrowserViewModel(DocumentBrowser browser, IDispatcher dispatcher, DocumentRenderer renderer)
        {
            _browser = browser;
            _dispatcher = dispatcher;
            _renderer = renderer;
            // The can-execute checks read the browser whenever they are evaluated. Bound buttons
            // only re-evaluate them when ShowCurrentDocument calls ChangeCanExecute.
            GoBackCommand = new Command(() => _browser.GoBack(), () => _browser.CanGoBack);
            GoForwardCommand = new Command(() => _browser.GoForward(), () => _browser.CanGoForward);
            // There is no can-execute predicate, so Home is always enabled, even while HomePage is
            // still empty.
            GoHomeCommand = new Command(() => _browser.GoTo(HomePage));
            // The browser may change pages off the main thread.
            _browser.PageChanged += (sender, args) =>
            {
                // When already on the main thread, the render runs synchronously inside the
                // PageChanged call.
                if (_dispatcher.IsInvokeRequired)
                    _dispatcher.BeginInvokeOnMainThread(ShowCurrentDocument);
                else
                    ShowCurrentDocument();
            };
            // The first render fills Title and Content before any PageChanged arrives. It reads
            // CurrentDocument even if no page has been opened yet.
            ShowCurrentDocument();
        }

        /// <summary>
        /// Opened at once if the browser has not opened any page yet.
        /// </summary>
        public string HomePage
        {
            get => _homePage;
            set
            {
                _homePage = value;
                OnPropertyChanged();
                // A negative position means nothing has been opened yet. After that, a new
                // HomePage only changes where the Home command goes.
                if (_browser.CurrentPosition < 0)
                    _browser.GoTo(value);
            }
        }

        public string Title
        {
            get => _title;
            private set
            {
                _title = value;
                OnPropertyChanged();
            }
        }

        public View? Content
        {
            get => _content;
            private set
            {
                _content = value;
                OnPropertyChanged();
            }
        }

        public ICommand GoBackCommand { get; }
        public ICommand GoForwardCommand { get; }
        public ICommand GoHomeCommand { get; }

        private void ShowCurrentDocument()
        {
            var document = _browser.CurrentDocument;
            Title = document.Title;
            // If no strategy matches, the renderer throws NotSupportedException. It escapes from
            // here, in the constructor or in the dispatched callback.
            Content = _renderer.Render(document, _browser);
            ((Command)GoBackCommand).ChangeCanExecute();
            ((Command)GoForwardCommand).ChangeCanExecute();
        }
    }
}
