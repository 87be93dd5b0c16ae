/*
 * Sets up the pinned-tools settings page, which hosts PinnedToolManagerView under the class name
 * as its Id and the localized PinnedTools string as its title.
 */
using BrariTia.Foundation.DependencyInjection;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.Localization;

namespace BrariTia.NdtAssistant.PortableApp.Views.Settings
{
    public class PinnedToolManagerPage : LifetimeAwarePage<PinnedToolManagerView>
    {
        public PinnedToolManagerPage(AppStrings strings, LifetimeFactory lifetimeFactory) : base(Id, strings.PinnedTools, lifetimeFactory)
        {
        }

        public const string Id = nameof(PinnedToolManagerPage);
    }
}
