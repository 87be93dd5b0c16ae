/*
 * Navigation page that hosts AngleConversionView, titled with the localized angle conversion
 * string and registered under its own Id.
 */
using BrariTia.Foundation.DependencyInjection;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.Localization;

namespace BrariTia.NdtAssistant.PortableApp.Views.GeneralConversions;

public class AngleConversionPage : LifetimeAwarePage<AngleConversionView>
{
    public AngleConversionPage(
        AppStrings strings, LifetimeFactory lifetimeFactory) : base(Id, strings.CommonConversionsAngle, lifetimeFactory)
    {
    }

    /// <summary>
    /// Hides the inherited Id so this page has its own key.
    /// </summary>
    public new const string Id = nameof(AngleConversionPage);
}
