/*
 * Bundles the services App resolves once per application lifetime. It holds a logger, the database
 * connection provider, the table registry, the start page and two navigation proxies. The
 * container fills in every one through the constructor, and the properties are read-only
 * afterwards.
 */
using Xamarin.Forms.Internals;
using Microsoft.Extensions.Logging;

namespace BrariTia.NdtAssistant.PortableApp.Startup
{
    public class AppLifetimeServices
    {
        #region Constructors

        /// <summary>
        /// Because DashboardPage is required here, resolving this class also builds the start page.
        /// </summary>
        public AppLifetimeServices(ILogger logger, EntityAccess.DatabaseConnectionProvider databaseConnectionProvider, 
            Views.Dashboard.DashboardPage startPage, EntityAccess.ITableRegistry tableRegistry, 
            Foundation.UserInterface.Navigation.INavigationEventProxy navigationEventProxy,
            NavigationProxy navigationProxy)
        {
            Logger = logger;
            DatabaseConnectionProvider = databaseConnectionProvider;
            StartPage = startPage;
            TableRegistry = tableRegistry;
            NavigationEventProxy = navigationEventProxy;
            NavigationProxy = navigationProxy;
        }

        #endregion

        #region Public properties

        public ILogger Logger { get; }

        /// <summary>
        /// App calls Connect on it before passing its DBContext to TableRegistry.
        /// </summary>
        public EntityAccess.DatabaseConnectionProvider DatabaseConnectionProvider { get; }

        /// <summary>
        /// App awaits its OnConnectAsync once, right after the database connection is made.
        /// </summary>
        public EntityAccess.ITableRegistry TableRegistry { get; }

        /// <summary>
        /// Held as IPage; App puts its View at the bottom of the navigation stack and navigates through it.
        /// </summary>
        public Foundation.UserInterface.Navigation.IPage StartPage { get; }

        /// <summary>
        /// App casts it to the concrete NavigationEventProxy and initializes it with the root
        /// navigation page.
        /// </summary>
        public Foundation.UserInterface.Navigation.INavigationEventProxy NavigationEventProxy { get; }

        /// <summary>
        /// App sets its Inner to the start view's Navigation.
        /// </summary>
        public NavigationProxy NavigationProxy { get; }

        #endregion
    }
}
