/*
 * Defines a navigable page that hosts PenetrationVoltageView, registered under its class name as
 * Id, titled with the localized XrayPenetration string and given a LifetimeFactory by its base
 * class.
 */
using BrariTia.Foundation.DependencyInjection;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.Localization;

namespace BrariTia.NdtAssistant.PortableApp.Views.XrayCalculations
{
    public class PenetrationVoltagePage : LifetimeAwarePage<PenetrationVoltageView>
    {
        public const string Id = nameof(PenetrationVoltagePage);

        public PenetrationVoltagePage(LifetimeFactory lifetimeFactory, AppStrings strings) : base(Id, strings.XrayPenetration, lifetimeFactory)
        {
        }
    }
}
