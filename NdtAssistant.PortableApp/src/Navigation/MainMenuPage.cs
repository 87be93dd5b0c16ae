/*
 * A page registered under the fixed key "MainMenuPage". It shows the given MenuPage under the
 * localized all-tools title.
 */
using Xamarin.Forms;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.Localization;

namespace BrariTia.NdtAssistant.PortableApp.Navigation
{
	public class MainMenuPage : IPage
	{
		/// <summary>
		/// Key is initialised from the constant, so instances and the constant always agree.
		/// </summary>
		public object Key { get; } = Id;
		public const string Id = "MainMenuPage";

		public MainMenuPage(AppStrings strings, MenuPage menuPage)
		{
			Title = strings.AllToolsTitle;
			View = menuPage;
		}

		public string Title { get; }
		public Page View { get; }
	}
}
