/*
 * A wiki page, titled from localized strings, that can open a given resource in its embedded
 * browser.
 */
namespace BrariTia.NdtAssistant.PortableApp.Views
{
    using BrariTia.Foundation.DependencyInjection;
    using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
    using BrariTia.NdtAssistant.Localization;
    using Xamarin.Forms;

    public class WikiPage : LifetimeAwarePage<WikiView>
    {
        public const string Id = nameof(WikiPage);

        public WikiPage(AppStrings strings, LifetimeFactory lifetimeFactory)
            : base(nameof(WikiPage), strings.WikiPageTitle, lifetimeFactory)
        {
        }

        /// <summary>
        /// Casts the view down to its WikiView, points that browser at the resource and returns the
        /// page to navigate to; other view types fail the casts.
        /// </summary>
        public Page GoTo(string resourceIdentifier)
        {
            ((WikiView)((ContentPage)View).Content).Browser.GoTo(resourceIdentifier);
            return View;
        }
    }
}
