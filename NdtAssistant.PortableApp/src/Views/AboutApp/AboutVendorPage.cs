/*
 * Declares the vendor about screen as a lifetime-aware page that hosts AboutVendorView; both Id
 * and the base page key equal the class name, and the title comes from AboutVendorTitle.
 */
using BrariTia.Foundation.DependencyInjection;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.Localization;

namespace BrariTia.NdtAssistant.PortableApp.Views.AboutApp
{
    public class AboutVendorPage : LifetimeAwarePage<AboutVendorView>
    {
        public const string Id = nameof(AboutVendorPage);

        public AboutVendorPage (AppStrings strings, LifetimeFactory lifetimeFactory) : base (nameof(AboutVendorPage), strings.AboutVendorTitle, lifetimeFactory)
        {
        }
    }
}
