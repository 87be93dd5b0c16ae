/*
 * Declares the about screen as a lifetime-aware page that hosts AboutView, keyed by its class name
 * and titled with the localized about title.
 */
using BrariTia.Foundation.DependencyInjection;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.Localization;

namespace BrariTia.NdtAssistant.PortableApp.Views.AboutApp
{
    public class AboutPage : LifetimeAwarePage<AboutView>
    {
        public const string Id = nameof(AboutPage);

        public AboutPage (AppStrings strings, LifetimeFactory lifetimeFactory) : base (nameof(AboutPage), strings.AboutTitle, lifetimeFactory)
        {
        }
    }
}
