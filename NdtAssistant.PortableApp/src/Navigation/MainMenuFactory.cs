/*
 * Builds the app's main menu tree once and hands out its top-level entries. Every entry, leaf or
 * group, is created through MenuItem. That call registers the entry under its identifier and gives
 * it a command that pushes that identifier on the navigation handler. A group goes through
 * SubMenu, which first fills a MenuViewModel with the already-built child entries. It then
 * registers a LazyPage for that identifier, so pushing a group identifier opens a MenuPage listing
 * its children. The registrations in the page and menu item registries are side effects of
 * building the tree, so the tree must be built only once per factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.ImageResources;
using BrariTia.NdtAssistant.Localization;

namespace BrariTia.NdtAssistant.PortableApp.Navigation
{
	public class MainMenuFactory
	{
		private readonly INavigationHandler _navigationHandler;
		private readonly Func<string, MenuViewModel> _menuViewModelFactory;
		private readonly Func<MenuViewModel, MenuPage> _menuPageFactory;
		private readonly IPageRegistry _pageRegistry;
		private readonly IMenuItemRegistry _menuItemRegistry;
		private readonly AppStrings _strings;

		/// <summary>
		/// Holds only the top-level entries; nested entries live in their group's MenuViewModel. It
		/// stays empty until the first GetMenuItems call.
		/// </summary>
		private readonly IList<MenuItem> _menuItems;

		public MainMenuFactory(INavigationHandler navigationHandler, Func<string, MenuViewModel> menuViewModelFactory, Func<MenuViewModel, MenuPage> menuPageFactory, IPageRegistry pageRegistry, IMenuItemRegistry menuItemRegistry, AppStrings strings)
		{
			_navigationHandler = navigationHandler;
			_menuViewModelFactory = menuViewModelFactory;
			_menuPageFactory = menuPageFactory;
			_pageRegistry = pageRegistry;
			_strings = strings;
			_menuItemRegistry = menuItemRegistry;

			_menuItems = new List<MenuItem>();
		}

		/// <summary>
		/// Builds the tree lazily on the first call; later calls return the same list and register
		/// nothing new.
		/// </summary>
		public IEnumerable<MenuItem> GetMenuItems()
		{
			if (!_menuItems.Any())
			{
				CreateMainMenu();
			}

			return _menuItems;
		}

		private void CreateMainMenu()
		{
			// Second guard so that a repeat call cannot register every identifier a second time in
			// the registries.
			if (_menuItems.Any())
				return;

			var items = new[]
			{
				MenuItem("ImageDisplayPage", _strings.ImageViewerTitle, "mdi-image"),
				SubMenu("menu-conversions", _strings.MainMenuCommonConversions, "mdi-swap-horizontal", new[]
				{
					MenuItem("AngleConversionPage", _strings.CommonConversionsAngle, "mdi-math-compass"),
					MenuItem("DataConversionPage", _strings.CommonConversionsData, "mdi-chart-donut"),
					MenuItem("DistanceConversionPage", _strings.CommonConversionsDistance, "mdi-ruler"),
					MenuItem("TimeConversionView", _strings.CommonConversionsTime, "mdi-timer"),
					MenuItem("WeightConversionPage", _strings.CommonConversionsWeight, "mdi-weight"),
				}),
				SubMenu("menu-xraycalculations", _strings.MainMenuXrayCalculations, "mdi-radioactive", new[]
				{
					MenuItem("DoseRateCalculationPage", _strings.XrayDoseRate,NdtAssistantImages.ResourceUriOf("DoseRate.svg") ),
					MenuItem("PenetrationVoltagePage", _strings.XrayPenetration,NdtAssistantImages.ResourceUriOf("Penetration.svg")),
				}),
				SubMenu("menu-geometric", _strings.MainMenuGeometricCalculations, NdtAssistantImages.ResourceUriOf("GeometricCalculations.svg"), new[]
				{
					MenuItem("GeometricUnsharpnessCalculationPage", _strings.GeometryGeometricUnsharpness, "mdi-blur"),
					MenuItem("ImageUnsharpnessCalculationPage", _strings.GeometryImageUnsharpness, "mdi-blur"),
					MenuItem("GeometricMagnificationPage", _strings.GeometricMagnification,NdtAssistantImages.ResourceUriOf("GeometricMagnification.svg")),
					MenuItem("OptimalMagnificationPage", _strings.GeometryOptimalMagnification, "mdi-arrow-expand-all"),
					MenuItem("QuickCalculatorPage", _strings.GeometryQuickCalculator, "mdi-calculator"),
				}),
				SubMenu("menu-imagequality", _strings.MainMenuImageQualityControl, "mdi-format-line-weight", new[]
				{
					MenuItem("ImageQualityConverterPage", _strings.ImageQualityIndicatorConverter, "mdi-swap-horizontal"),
					MenuItem("IqiSetMenuPage", _strings.IqiSetTitle, "mdi-format-line-weight"),
					MenuItem("IqiEstimatorPage", _strings.IqiEstimator, "mdi-format-line-weight"),
					SubMenu("menu-iqinormglossary", _strings.IqiNormGlossary, "mdi-book-open", new[]
					{
						MenuItem("local://BrariTia.NdtAssistant.Wiki.Iqi.NormGlossary.Aerospace.csv", _strings.IqiAerospace, "mdi-airplane"),
						MenuItem("local://BrariTia.NdtAssistant.Wiki.Iqi.NormGlossary.Casting.csv", _strings.IqiCasting, NdtAssistantImages.ResourceUriOf("CastingStandard.svg")),
						MenuItem("local://BrariTia.NdtAssistant.Wiki.Iqi.NormGlossary.ComputedRadiography.csv", _strings.IqiComputedRadiography,NdtAssistantImages.ResourceUriOf("ComputedRadiographyStandard.svg")),
						MenuItem("local://BrariTia.NdtAssistant.Wiki.Iqi.NormGlossary.DigitalRadiography.csv", _strings.IqiDigitalRadiography,NdtAssistantImages.ResourceUriOf("DigitalRadiographyStandard.svg")),
						MenuItem("local://BrariTia.NdtAssistant.Wiki.Iqi.NormGlossary.Welding.csv", _strings.IqiWelding,NdtAssistantImages.ResourceUriOf("WeldingStandard.svg")),
						MenuItem("local://BrariTia.NdtAssistant.Wiki.Iqi.NormGlossary.ComputedTomography.csv", _strings.IqiComputedTomography,NdtAssistantImages.ResourceUriOf("ComputedTomography.svg")),
					}),
				}),
				SubMenu("menu-computedtomography", _strings.MainMenuComputedTomography, NdtAssistantImages.ResourceUriOf("ComputedTomography.svg"), new[]
				{
					MenuItem("ProjectionCalculationPage", _strings.CtProjectionCalculationTitle, NdtAssistantImages.ResourceUriOf("GeometricMagnification.svg")),
					MenuItem("CtPenetrationPage", _strings.XrayPenetration, NdtAssistantImages.ResourceUriOf("Penetration.svg"))
				}),
				MenuItem("local://BrariTia.NdtAssistant.Wiki.Homepage.md", _strings.WikiPageTitle, "mdi-book-open-variant"),
				MenuItem("AboutPage", _strings.AboutTitle, "mdi-information-outline"),
			};

			// Entries are copied in array order, which is the order GetMenuItems returns them.
			foreach (var item in items)
				_menuItems.Add(item);
		}

		/// <summary>
		/// The title is used twice: once for the group's view model and once for its menu entry and
		/// lazy page.
		/// </summary>
		private MenuItem SubMenu(object identifier, string title, string icon, IEnumerable<MenuItem> subItems)
		{
			var viewModel = _menuViewModelFactory(title);
			foreach (var subItem in subItems)
				viewModel.MenuItems.Add(subItem);

			// Only a delegate is built here. The MenuPage is created from the captured view model
			// when LazyPage invokes the delegate, not while the menu is being assembled.
			Func<Xamarin.Forms.Page> pageFactory = () => _menuPageFactory(viewModel);

			var lazyPage = new LazyPage<Xamarin.Forms.Page>(identifier, title, pageFactory);
			_pageRegistry.RegisterPage(lazyPage);

			// The group's own entry is built like a leaf, so tapping it pushes the same identifier
			// the lazy page was registered under.
			return MenuItem(identifier, title, icon);
		}

		private MenuItem MenuItem(object identifier, string title, string icon)
		{
			// The lambda captures this call's identifier, so each entry navigates to its own
			// target. The command parameter is ignored.
			var command = new AsyncCommand(_ => _navigationHandler.PushAsync(identifier));
			var item = new FontIconMenuItem(title, icon, command);
			_menuItemRegistry.Add(identifier, item);

			return item;
		}
	}
}
