/*
 * A page for the X-ray dose rate calculation that hosts its view, titled from localized strings.
 */
namespace BrariTia.NdtAssistant.PortableApp.Views.XrayCalculations
{
    using BrariTia.Foundation.DependencyInjection;
    using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
    using BrariTia.NdtAssistant.Localization;

    public class DoseRateCalculationPage : LifetimeAwarePage<DoseRateCalculationView>
    {
        /// <summary>
        /// Equals the name passed to the base constructor.
        /// </summary>
        public const string Id = nameof(DoseRateCalculationPage);

        public DoseRateCalculationPage(LifetimeFactory lifetimeFactory, AppStrings strings)
            : base(nameof(DoseRateCalculationPage), strings.XrayDoseRate, lifetimeFactory)
        {
        }
    }
}
