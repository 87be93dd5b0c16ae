/*
 * Hosts CtPenetrationView in a lifetime-aware page whose title is the localized XrayPenetration
 * string and which points to a help document through IOfferHelp.
 */
using BrariTia.Foundation.DependencyInjection;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.Localization;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.PortableApp.Views.ComputedTomography;

public class CtPenetrationPage : LifetimeAwarePage<CtPenetrationView>, IOfferHelp
{
    /// <summary>
    /// Passed to the base constructor as the page's identifier.
    /// </summary>
    public const string Id = "CtPenetrationPage";

    public string HelpUri { get; } = "local://BrariTia.NdtAssistant.Wiki.ComputedTomography.PenetrationCalculation.md";

    public CtPenetrationPage(AppStrings strings, LifetimeFactory lifetimeFactory)
        : base(Id, strings.XrayPenetration, lifetimeFactory)
    {
    }
}
