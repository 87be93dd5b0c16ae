/*
 * Process-wide holder that records an image file to open and later shows it in the image viewer.
 * SetLifetimeFactory must be called before OpenImage, because all services are resolved through
 * the static factory. A caller records a path with RequestFileOpening and later calls
 * OpenImageIfRequested to act on it. Dispose clears the shared instance, so the next access to
 * Current creates a fresh one with no pending request.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using BrariTia.Foundation.DependencyInjection;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.ImageViewer.Views;

namespace BrariTia.NdtAssistant.PortableApp.Startup
{
    public class FileOpenHandler : IDisposable
    {
        /// <summary>
        /// Created on first access.
        /// </summary>
        public static FileOpenHandler Current => _instance ?? (_instance = new FileOpenHandler());
        public string FilePath { get; private set; } = string.Empty;

        private static LifetimeFactory _lifetimeFactory;
        private static FileOpenHandler _instance;

        private FileOpenHandler() { }

        public bool IsFileOpeningRequested { get; private set; }

        public void RequestFileOpening(string path)
        {
            FilePath = path;
            IsFileOpeningRequested = true;
        }

        public void OpenImageIfRequested()
        {
            if (IsFileOpeningRequested)
            {
                OpenImage(FilePath);
            }
        }

        /// <summary>
        /// Async void: the caller cannot await completion, and exceptions from the navigation and
        /// opening steps are only logged.
        /// </summary>
        public async void OpenImage(string filePath)
        {
            var logger = _lifetimeFactory.BeginLifetime<ILogger>().GetInstance();

            // Waits 100 ms before resolving the viewer and the navigation handler.
            await Task.Delay(100);
            var viewerPage = _lifetimeFactory.BeginLifetime<ImageDisplayPage>().GetInstance();
            var navigationHandler = _lifetimeFactory.BeginLifetime<INavigationHandler>().GetInstance();

            try
            {
                // Stops the viewer from asking for a file itself, because the path is supplied
                // right after.
                viewerPage.SuppressOpenFileDialog();
                // Navigates first using the same identifier that the main menu registers for the
                // viewer, then loads the file into the page.
                await navigationHandler.PushAsync("ImageDisplayPage");
                await viewerPage.OpenImage(filePath);
            }
            catch (Exception ex)
            {
                logger.LogError(ex.ToString());
            }
        }

        public static void SetLifetimeFactory(LifetimeFactory lifetimeFactory)
        {
            _lifetimeFactory = lifetimeFactory;
        }

        public void Dispose()
        {
            _instance = null;
        }
    }
}
