/*
 * Gathers the dashboard's news feed, pinned tools and vendor card view models, all received
 * through the constructor, into get-only properties for the view to bind to.
 */
using BrariTia.NdtAssistant.Foundation;
using BrariTia.NdtAssistant.PortableApp.Configuration;

namespace BrariTia.NdtAssistant.PortableApp.Views.Dashboard
{
    public class DashboardViewModel : NotificationObject
    {
        private readonly IConfigProvider<DashboardConfig> _dashboardConfig;

        /// <summary>
        /// Arguments are stored exactly as given, with no null checks, so a null argument leaves
        /// the matching property null.
        /// </summary>
        public DashboardViewModel(
            NewsFeedViewModel newsFeedViewModel,
            IConfigProvider<DashboardConfig> dashboardConfig,
            PinnedToolsViewModel pinnedToolsViewModel,
            VendorInfoCardViewModel vendorInfoCardViewModel)
        {
            _dashboardConfig = dashboardConfig;
            PinnedToolsViewModel = pinnedToolsViewModel;
            VendorInfoCardViewModel = vendorInfoCardViewModel;
            NewsFeedViewModel = newsFeedViewModel;
        }

        public NewsFeedViewModel NewsFeedViewModel { get; }

        public PinnedToolsViewModel PinnedToolsViewModel { get; }

        public VendorInfoCardViewModel VendorInfoCardViewModel { get; }
    }
}
