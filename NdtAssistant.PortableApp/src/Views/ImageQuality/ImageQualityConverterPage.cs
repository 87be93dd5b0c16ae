/*
 * Defines the navigation page that hosts the image quality indicator converter view, titles it
 * from the localized strings and points its help at an embedded wiki document.
 */
using BrariTia.Foundation.DependencyInjection;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.Localization;

namespace BrariTia.NdtAssistant.PortableApp.Views.ImageQuality
{
    public class ImageQualityConverterPage : LifetimeAwarePage<ImageQualtityIndicatorConverterView>, IOfferHelp
    {
        /// <summary>
        /// Also passed to the base constructor as the page's identifier.
        /// </summary>
        public const string Id = "ImageQualityConverterPage";

        public ImageQualityConverterPage(
            AppStrings strings,
            LifetimeFactory lifetimeFactory) : base(Id, strings.ImageQualityIndicatorConverter, lifetimeFactory)
        {
        }

        public string HelpUri { get; } = "local://BrariTia.NdtAssistant.Wiki.Iqi.IqiConverter.md";
    }
}
