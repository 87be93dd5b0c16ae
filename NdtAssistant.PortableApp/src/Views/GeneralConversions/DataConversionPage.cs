/*
 * Navigation page hosting DataConversionView, titled with the localized data conversion string.
 */
using BrariTia.Foundation.DependencyInjection;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.Localization;

namespace BrariTia.NdtAssistant.PortableApp.Views.GeneralConversions
{
    public class DataConversionPage : LifetimeAwarePage<DataConversionView>
    {
        public DataConversionPage(AppStrings strings, LifetimeFactory lifetimeFactory) : base(Id, strings.CommonConversionsData, lifetimeFactory)
        {
        }

        /// <summary>
        /// Hides the inherited Id so this page has its own key.
        /// </summary>
        public new const string Id = nameof(DataConversionPage);
    }
}
