/*
 * Navigation page for the ISO 19232-5 wire-pair table. It registers under its own class name with
 * a localized title, builds its view lazily from the factory, and exposes a help resource through
 * IOfferHelp.
 */
using System;
using Autofac;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.Localization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.PortableApp.Views.ImageQuality.ImageQualityIndicatorSet {
    public class IqiSetIso192325Page : LazyPage<IqiSetIso192325View>, IOfferHelp {
        /// <summary>
        /// The key passed to the base page is the class name, for example "IqiSetIso192325Page".
        /// </summary>
        public const string Id = nameof(IqiSetIso192325Page);

        public IqiSetIso192325Page(
            AppStrings strings,
            Func<IqiSetIso192325View> viewFactory) : base(Id, strings.IqiIso192325Title, viewFactory) {
        }

        public string HelpUri { get; } = "local://BrariTia.NdtAssistant.Wiki.Iqi.IqiSet.md";
    }
}
