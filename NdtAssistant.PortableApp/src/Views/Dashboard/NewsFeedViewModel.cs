/*
 * Chooses a news feed URL for the current language, loads the first story from it on a background
 * task, and publishes that story through a property that raises change notifications. The view
 * starts with a default story. A successful fetch replaces it with the loaded story, and a failed
 * fetch replaces it with an offline story. The results of a fetch are assigned on the main thread
 * through the dispatcher. A command opens the current story's link only when that link is
 * non-empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using BrariTia.NdtAssistant.Foundation;
using BrariTia.NdtAssistant.Foundation.Localization;
using BrariTia.NdtAssistant.Foundation.Localization.Contracts;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using BrariTia.NdtAssistant.Localization;
using BrariTia.NdtAssistant.PortableApp.News;
using Xamarin.Forms;

namespace BrariTia.NdtAssistant.PortableApp.Views.Dashboard
{
    public class NewsFeedViewModel : NotificationObject
    {
        private readonly AppStrings _strings;
        private readonly IDispatcher _dispatcher;
        private readonly ILogger _logger;

        private Story _newsStory;

        /// <summary>
        /// Lookups depend on how the language identifiers compare for equality. A language that is
        /// not listed here uses the fallback chosen in the constructor.
        /// </summary>
        private readonly IDictionary<ILanguageIdentifier, string> _feedUrls =
            new Dictionary<ILanguageIdentifier, string>
            {
                {new LanguageIdentifier("en-US"), "https://news.example/feed"},
                {new LanguageIdentifier("de-DE"), "https://news.example/de/feed"},
                {new LanguageIdentifier("fr-FR"), "https://news.example/fr/feed"},
            };

        private readonly OnlineFeed _onlineFeed;

        public NewsFeedViewModel(AppStrings strings, IDispatcher dispatcher, ILogger logger)
        {
            // This is the fallback URL, taken from whichever entry the dictionary enumerates
            // first.
            var feedUrl = _feedUrls.First().Value;
            if (_feedUrls.ContainsKey(strings.CurrentLanguage))
            {
                feedUrl = _feedUrls[strings.CurrentLanguage];
            }
            _onlineFeed = new OnlineFeed(
                feedUrl,
                Device.Idiom == TargetIdiom.Tablet ? 280 : 140
            );

            _strings = strings;
            _dispatcher = dispatcher;
            _logger = logger;

            _newsStory = Story.Default(strings);

            // The can-execute check rejects a null or empty Url, so the Uri is only built from
            // non-empty text.
            ReadNewsCommand = new NotificationCommand(
                this,
                _ => Device.OpenUri(new Uri(NewsStory.Url)),
                _ => !string.IsNullOrEmpty(NewsStory.Url)
            );
        }

        public void RefreshNewsStory()
        {
            // This is fire-and-forget, so the method returns before the fetch finishes. Every
            // exception is caught inside the task, so none goes unobserved.
            Task.Run(
                async () =>
                {
                    try
                    {
                        var story = await _onlineFeed.GetFirstAsync();
                        _dispatcher.BeginInvokeOnMainThread(() => NewsStory = story);
                    }
                    catch (Exception e)
                    {
                        _logger.LogError($"Could not load news feed, display \"offline\" message instead.\n" +
                                         $"{e.GetType().Name}:\n" +
                                         $"{e}");
                        _dispatcher.BeginInvokeOnMainThread(() => NewsStory = Story.Offline(_strings));
                    }
                }
            );
        }

        public ICommand ReadNewsCommand { get; }

        public Story NewsStory
        {
            get => _newsStory;
            set
            {
                _newsStory = value;
                // Notifies listeners on every assignment, even when the same story is assigned
                // again.
                OnPropertyChanged(nameof(NewsStory));
            }
        }
    }
}
