/*
 * Declares the help-offering page for the ASTM E1025 IQI set. It passes its constant Id, the
 * localized title from AppStrings and the view factory to LazyPage, and exposes a fixed local help
 * address.
 */
using System;
using BrariTia.NdtAssistant.Foundation;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.Localization;

namespace BrariTia.NdtAssistant.PortableApp.Views.ImageQuality.ImageQualityIndicatorSet
{
    public class IqiSetAstmE1025Page : LazyPage<IqiSetAstmE1025View>, IOfferHelp, IPage
    {
        /// <summary>
        /// Id is the class name, so renaming the class changes this key.
        /// </summary>
        public const string Id = nameof(IqiSetAstmE1025Page);

        public string HelpUri { get; } = "local://BrariTia.NdtAssistant.Wiki.Iqi.IqiSet.md";

        public IqiSetAstmE1025Page(AppStrings strings,
                                 Func<IqiSetAstmE1025View> viewFactory)
            : base(Id, strings.IqiAstmE1025Title, viewFactory)
        {
        }
    }
}
