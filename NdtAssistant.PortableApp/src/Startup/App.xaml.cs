/*
 * Builds the app's start-up path. The constructor loads the XAML resources, configures the
 * Material and icon libraries from them, forces the light theme and stores the platform module
 * factory. OnStart then runs the Bootstrapper with that factory, begins an application lifetime
 * and resolves AppLifetimeServices from it. It opens the local SQLite database, builds the
 * navigation root and finally lets FileOpenHandler act on a pending open request. The logger
 * starts as a null logger and is replaced during OnStart, so OnSleep and OnResume are safe to call
 * before start-up.
 */
using System;
using System.IO;
using System.Diagnostics.CodeAnalysis;

using Autofac;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

using Plugin.Iconize;
using Plugin.Iconize.Fonts;

using BrariTia.Foundation.DependencyInjection;

using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.Foundation.Multiplatform.DependencyInjection;
using BrariTia.NdtAssistant.Foundation.Multiplatform.FileSystem;

using BrariTia.NdtAssistant.EntityAccess;
using BrariTia.NdtAssistant.PortableApp.Navigation;
using BrariTia.NdtAssistant.PortableApp.Views.Dashboard;

using XF.Material.Forms;
using XF.Material.Forms.Resources;

namespace BrariTia.NdtAssistant.PortableApp.Startup
{
    public partial class App : Application
    {
        #region Fields

        /// <summary>
        /// Not invoked here; it is handed to the Bootstrapper in OnStart, so platform modules are
        /// built only when the app starts.
        /// </summary>
        private readonly Func<IPlatformModule> _platformModuleFactory;

        /// <summary>
        /// Stays null until OnStart has run.
        /// </summary>
        private Lifetime<AppLifetimeServices>? _applicationLifetime;
        private LifetimeFactory? _lifetimeFactory;

        private ILogger _logger = NullLogger.Instance;

        #endregion

        #region Constructors

        public App(Func<IPlatformModule> platformModuleFactory)
        {
            InitializeComponent();

            // Must follow InitializeComponent, which loads the XAML resources that hold this
            // entry; a missing entry stops construction with KeyNotFoundException.
            if (!Resources.TryGetValue("Material.Configuration", out var config))
            {
                throw new System.Collections.Generic.KeyNotFoundException("Material.Configuration could not be resolved.");
            }

            Material.Init(this, (MaterialConfiguration)config);
            Iconize.With(new MaterialDesignIconsModule());

            // Pins the light theme whatever the device setting is.
            UserAppTheme = OSAppTheme.Light;
            _platformModuleFactory = platformModuleFactory;
        }

        #endregion

        #region Overrides of Application

        protected override void OnStart()
        {
            try
            {
                var bootstrapper = new Bootstrapper(_platformModuleFactory);
                // Taken before Start so the start message below is already logged through the real
                // logger.
                _logger = bootstrapper.GetLogger();

                _logger.LogInformation("---- Application started. ----");

                _lifetimeFactory = bootstrapper.Start();
                _applicationLifetime = _lifetimeFactory.BeginLifetime<AppLifetimeServices>();

                var services = _applicationLifetime.GetInstance();
                // The database is opened before the main page is built, so the start page can use
                // it.
                InitializeLocalDatabase(_lifetimeFactory, services);
                InitializeMainPage(services);

                // The handler from Current is disposed when this block ends, right after any
                // requested image has been opened.
                using(FileOpenHandler fileOpenHandler = FileOpenHandler.Current)
                {
                    fileOpenHandler.OpenImageIfRequested();
                    _logger.LogInformation($"[{GetType().Name}] Application startup completed.");
                }
            }
            catch(Exception ex)
            {
                // Writes to an attached debugger, then rethrows with the original stack trace, so
                // start-up still fails.
                System.Diagnostics.Debugger.Log(0, "Fatal", $"An exception occured during app startup: {ex.GetType().Name}\n{ex}");
                throw;
            }
        }

        private void InitializeLocalDatabase(LifetimeFactory lifetimeFactory, AppLifetimeServices services)
        {
            var pathProvider = lifetimeFactory.BeginLifetime<IStoragePathProvider>().GetInstance();
            // For example, a library path of /lib gives /lib/ndtassistant.sqlite.
            var dbPath = Path.Combine(pathProvider.GetLibraryPath(), "ndtassistant.sqlite");

            _logger.LogInformation($"[{GetType().Name}] Connecting to local SQLite database at {dbPath}...");
            // Must come before the table step below, which reads DBContext from this provider.
            services.DatabaseConnectionProvider.Connect(dbPath);
            // Waited for on a pool thread, so the tables exist and are seeded before the main page
            // is built and its first view reads them.
            System.Threading.Tasks.Task.Run(() => services.TableRegistry.OnConnectAsync(services.DatabaseConnectionProvider.DBContext)).GetAwaiter().GetResult();
        }

        private void InitializeMainPage(AppLifetimeServices services)
        {
            // The start page's view becomes the root of the navigation stack.
            var mainPage = new IconNavigationPage(services.StartPage.View);
            // The cast throws InvalidCastException if the container supplies another
            // INavigationEventProxy implementation.
            var navigationEventProxy = (NavigationEventProxy)services.NavigationEventProxy;
            navigationEventProxy.Initialize(mainPage);

            // Xamarin.Forms' NavigationProxy forwards its calls to Inner. This line comes after
            // the view is wrapped, so forwarded calls reach the new navigation page's stack.
            services.NavigationProxy.Inner = services.StartPage.View.Navigation;

            // Assigned last, so the page is shown only after the navigation wiring is complete.
            MainPage = mainPage;
        }

        protected override void OnSleep()
        {
            _logger.LogInformation($"[{GetType().Name}] Application suspended");
        }

        protected override void OnResume()
        {
            _logger.LogInformation($"[{GetType().Name}] Application resumed");
        }

        #endregion
    }
}
