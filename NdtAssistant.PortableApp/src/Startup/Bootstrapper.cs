/*
 * Builds the app's Autofac container once, in the constructor, and keeps it for the object's
 * lifetime. The registrations go in a fixed order: the platform module first, then the use-case
 * and domain modules, then views, localization, data access and app services, and last a
 * LifetimeFactory. Calling Build then runs the build callbacks and the auto-activated
 * registrations. Start wraps the built root container in a LifetimeFactory, and GetLogger resolves
 * an ILogger from that container. Nothing here registers ILogger, so GetLogger depends on one of
 * the registered modules supplying it.
 */
using System;
using Autofac;
using NdtAssistant.Localization;
using BrariTia.Foundation.DependencyInjection;
using BrariTia.NdtAssistant.Wiki;
using BrariTia.NdtAssistant.EntityAccess;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using BrariTia.NdtAssistant.Foundation.UserInterface.Controls;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.Foundation.Multiplatform.DependencyInjection;
using BrariTia.NdtAssistant.Localization;
using BrariTia.NdtAssistant.PortableApp.Configuration;
using BrariTia.NdtAssistant.PortableApp.Navigation;
using BrariTia.NdtAssistant.PortableApp.Views;
using BrariTia.NdtAssistant.PortableApp.Views.AboutApp;
using BrariTia.NdtAssistant.PortableApp.Views.ComputedTomography;
using BrariTia.NdtAssistant.PortableApp.Views.Dashboard;
using BrariTia.NdtAssistant.PortableApp.Views.GeneralConversions;
using BrariTia.NdtAssistant.PortableApp.Views.GeometricCalculations;
using BrariTia.NdtAssistant.PortableApp.Views.ImageQuality;
using BrariTia.NdtAssistant.PortableApp.Views.ImageQuality.ImageQualityIndicatorSet;
using BrariTia.NdtAssistant.PortableApp.Views.Settings;
using BrariTia.NdtAssistant.PortableApp.Views.XrayCalculations;
using BrariTia.NdtAssistant.UnitConversion.UseCase.Impl;
using BrariTia.NdtAssistant.XrayCalculations.UseCase.Impl;
using BrariTia.NdtAssistant.XrayStandards.Domain.Impl;
using BrariTia.NdtAssistant.GeometricCalculations.UseCase.Impl;
using BrariTia.NdtAssistant.GeometricCalculations.Domain.Impl;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Impl;
using BrariTia.NdtAssistant.ImageQuality.Domain.Impl;
using BrariTia.NdtAssistant.ImageQuality.UseCase.Impl;
using BrariTia.NdtAssistant.ComputedTomography.Domain.Impl;
using BrariTia.NdtAssistant.ComputedTomography.UseCase.Impl;
using BrariTia.NdtAssistant.ImageViewer.Startup;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace BrariTia.NdtAssistant.PortableApp.Startup
{
    public class Bootstrapper
    {
        /// <summary>
        /// Name key that connects the MenuPage singleton registered in SetupViews with the
        /// MainMenuPage parameter that consumes it.
        /// </summary>
        private const string MainMenuId = "MainMenu";
        /// <summary>
        /// Built once in the constructor and never replaced; Start and GetLogger both read from
        /// this root container.
        /// </summary>
        private readonly IContainer _container;

        /// <summary>
        /// The factory is invoked once, and its module is registered before every other
        /// registration. In Autofac the last registration of a service becomes its default, so any
        /// service registered again further down takes precedence over the platform module's
        /// version.
        /// </summary>
        public Bootstrapper(Func<IPlatformModule> platformModuleFactory)
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule(platformModuleFactory());
            SetupUseCases(builder);
            SetupViews(builder);
            SetupLocalization(builder);
            SetupDataAccess(builder);
            SetupAppServices(builder);
            // The LifetimeFactory resolves ILifetimeScope from the resolving context, so it is
            // bound to whatever scope resolves it. It is not a singleton, so each resolve yields a
            // new factory.
            builder.Register(c => new LifetimeFactory(c.Resolve<ILifetimeScope>())).As<LifetimeFactory>();
            // Build is the point where the callback in SetupAppServices and the AutoActivate
            // registrations in SetupViews actually run.
            _container = builder.Build();
        }

        private void SetupAppServices(ContainerBuilder builder)
        {
            // These lambdas run at resolve time, not at registration. Application.Current must
            // therefore be set before any of them are resolved, and each resolve reads its current
            // value.
            builder.Register(c => Application.Current).As<Application>();
            builder.Register(c => Application.Current.Dispatcher).As<IDispatcher>();
            builder.Register(c => Application.Current.Resources).As<ResourceDictionary>();
            builder.RegisterType<AppLifetimeServices>().AsSelf();
            // Runs after Build and hands a static holder a LifetimeFactory resolved from the root
            // container, so file-open handling can create scopes without constructor injection.
            builder.RegisterBuildCallback(c => FileOpenHandler.SetLifetimeFactory(c.Resolve<LifetimeFactory>()));
            // Open generic singleton: each closed type such as ConfigStore<X> gets one instance.
            // Because there is a single registration, IConfigProvider<X> and IConfigStore<X> both
            // resolve to that same shared object.
            builder.RegisterGeneric(typeof(ConfigStore<>)).SingleInstance().As(typeof(IConfigProvider<>)).As(typeof(IConfigStore<>));
            builder.RegisterType<VersionInfo>();
            builder.RegisterType<SystemTiffFilePicker>().AsSelf();
            // One NavigationProxy is shared whether it is requested as INavigation or by its
            // concrete type.
            builder.RegisterType<NavigationProxy>().As<INavigation>().AsSelf().SingleInstance();
        }

        private void SetupDataAccess(ContainerBuilder builder)
        {
            builder.RegisterModule<EntityAccessBootstrapper>();
            // The global:: qualifier is needed because inside this namespace a bare NdtAssistant
            // would bind to BrariTia.NdtAssistant instead of the top-level NdtAssistant namespace.
            builder.RegisterModule<global::NdtAssistant.Repositories.RepositoriesBootstrapper>();
        }

        private void SetupLocalization(ContainerBuilder builder)
        {
            builder.RegisterModule<LocalizationBootstrapper>();
        }

        /// <summary>
        /// Modules register in this order, so if two of them register the same service, the later
        /// one becomes the default.
        /// </summary>
        private void SetupUseCases(ContainerBuilder builder)
        {
            builder.RegisterModule<UnitConversionUseCaseBootstrapper>();
            builder.RegisterModule<XrayCalculationsUseCaseBootstrapper>();
            builder.RegisterModule<XrayStandardsDomainBootstrapper>();
            builder.RegisterModule<GeometricCalculationsUseCaseBootstrapper>();
            builder.RegisterModule<GeometricCalculationsDomainBootstrapper>();
            builder.RegisterModule<ImageQualityStandardsDomainBootstrapper>();
            builder.RegisterModule<ImageQualityDomainBootstrapper>();
            builder.RegisterModule<ImageQualityUseCaseBootstrapper>();
            builder.RegisterModule<ComputedTomographyDomainBootstrapper>();
            builder.RegisterModule<ComputedTomographyUseCaseBootstrapper>();
            builder.RegisterModule<NdtWikiBootstrapper>();
            builder.RegisterModule<ImageViewerBootstrapper>();
            builder.RegisterModule<FileBrowser.Startup.FileBrowserBootstrapper>();
            builder.RegisterModule<ImageLibrary.Startup.ImageLibraryBootstrapper>();
        }

        private void SetupViews(ContainerBuilder builder)
        {
            // A singleton, so every consumer of INavigationEventProxy shares one event hub.
            builder.RegisterType<NavigationEventProxy>().As<INavigationEventProxy>().AsSelf().SingleInstance();
            // AutoActivate makes Build construct these aggregators immediately, even though no
            // other component depends on them. Their constructors therefore run at startup and can
            // perform registration work as a side effect.
            builder.RegisterType<PageRegistryAggregator>().AutoActivate();
            builder.RegisterType<WikiPageRegistryAggregator>().AutoActivate();
            // A single PageController backs IPageRegistry, INavigationHandler and its concrete
            // type. Since it is a singleton, OnActivated fires once and passes that instance to
            // the static holder on HelpToolbarItem.
            builder.RegisterType<PageController>().As<IPageRegistry>().As<INavigationHandler>().AsSelf()
                .SingleInstance().OnActivated(args => HelpToolbarItem.SetNavigationHandler(args.Instance));
            builder.RegisterType<MenuViewModel>();
            builder.RegisterType<MainMenuViewModel>();
            // This MenuPage is built explicitly around MainMenuViewModel and stored as a named
            // singleton, separate from the unnamed MenuPage registration below.
            builder.Register(c => new MenuPage(c.Resolve<MainMenuViewModel>())).Named<MenuPage>(MainMenuId).SingleInstance();
            // The parameter selector routes MainMenuPage's MenuPage argument to the named
            // singleton, so it never receives a fresh transient. The page is exposed both as the
            // default IPage and under the name "MainMenuPage".
            builder.RegisterType<MainMenuPage>().WithParameter((p, c) => p.ParameterType == typeof(MenuPage), (p, c) => c.ResolveNamed<MenuPage>(MainMenuId)).As<IPage>().Named<IPage>("MainMenuPage").SingleInstance();

            // Resolving MenuPage without a name yields a new instance every time; only the named
            // registration above is shared.
            builder.RegisterType<MenuPage>().AsSelf().InstancePerDependency(); // not a singleton
            // Resolving INotifier also activates the DashboardPage singleton, because its View is
            // read here. Each notifier is new, but all of them attach to the same dashboard view.
            builder.Register(c => new PopupNotifier(c.ResolveNamed<IPage>("DashboardPage").View, c.Resolve<AppStrings>())).As<INotifier>();
            builder.RegisterType<MainMenuFactory>().AsSelf().SingleInstance();

            // Dashboard View & ViewModel
            builder.RegisterType<DashboardPage>().AsSelf().As<IPage>().Named<IPage>("DashboardPage").SingleInstance();
            // The view is transient while its view model is a singleton, so recreated dashboard
            // views share one view model state.
            builder.RegisterType<DashboardView>().AsSelf();
            builder.RegisterType<DashboardViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<NewsFeedViewModel>().AsSelf();
            builder.RegisterType<PinnedToolsViewModel>().AsSelf();
            builder.RegisterType<VendorInfoCardViewModel>().AsSelf();

            // The same MenuItemLibrary instance serves both the concrete type and
            // IMenuItemRegistry.
            builder.RegisterType<MenuItemLibrary>().AsSelf().As<IMenuItemRegistry>().SingleInstance();

            // Tool pages are registered only as transient IPage services, so they cannot be
            // resolved by their concrete type. Resolving IEnumerable<IPage> returns every page,
            // while a plain IPage resolves to the last one registered.
            builder.RegisterType<AngleConversionPage>().As<IPage>();
            builder.RegisterType<AngleConversionViewModel>().AsSelf();
            builder.RegisterType<AngleConversionView>().AsSelf();

            builder.RegisterType<DataConversionPage>().As<IPage>();
            builder.RegisterType<DataConversionView>().AsSelf();
            builder.RegisterType<DataConversionViewModel>().AsSelf();

            builder.RegisterType<DistanceConversionPage>().As<IPage>();
            builder.RegisterType<DistanceConversionView>().AsSelf();
            builder.RegisterType<DistanceConversionViewModel>().AsSelf();

            builder.RegisterType<TimeConversionPage>().As<IPage>();
            builder.RegisterType<TimeConversionView>().AsSelf();
            builder.RegisterType<TimeConversionViewModel>().AsSelf();

            builder.RegisterType<WeightConversionPage>().As<IPage>();
            builder.RegisterType<WeightConversionView>().AsSelf();
            builder.RegisterType<WeightConversionViewModel>().AsSelf();

            builder.RegisterType<DoseRateCalculationPage>().As<IPage>();
            builder.RegisterType<DoseRateCalculationView>().AsSelf();
            builder.RegisterType<DoseRateCalculationViewModel>().AsSelf();

            builder.RegisterType<PenetrationVoltagePage>().As<IPage>();
            builder.RegisterType<PenetrationVoltageViewModel>().AsSelf();
            builder.RegisterType<PenetrationVoltageView>().AsSelf();

            builder.RegisterType<GeometricUnsharpnessCalculationPage>().As<IPage>();
            builder.RegisterType<GeometricUnsharpnessCalculationViewModel>().AsSelf();
            builder.RegisterType<GeometricUnsharpnessCalculationView>().AsSelf();

            builder.RegisterType<ImageUnsharpnessCalculationPage>().As<IPage>();
            builder.RegisterType<ImageUnsharpnessCalculationViewModel>().AsSelf();
            builder.RegisterType<ImageUnsharpnessCalculationView>().AsSelf();

            builder.RegisterType<GeometricMagnificationPage>().As<IPage>();
            builder.RegisterType<GeometricMagnificationViewModel>().AsSelf();
            builder.RegisterType<GeometricMagnificationView>().AsSelf();

            builder.RegisterType<OptimalMagnificationPage>().As<IPage>();
            builder.RegisterType<OptimalMagnificationViewModel>().AsSelf();
            builder.RegisterType<OptimalMagnificationView>().AsSelf();

            builder.RegisterType<QuickCalculatorPage>().As<IPage>();
            builder.RegisterType<QuickCalculatorViewModel>().AsSelf();
            builder.RegisterType<QuickCalculatorView>().AsSelf();

            builder.RegisterType<ImageQualityConverterPage>().As<IPage>();
            builder.RegisterType<ImageQualityIndicatorConverterViewModel>().AsSelf();
            builder.RegisterType<ImageQualtityIndicatorConverterView>().AsSelf();

            builder.RegisterType<IqiSetMenuPage>().As<IPage>();
            builder.RegisterType<IqiSetMenuViewModel>().AsSelf();
            builder.RegisterType<IqiSetMenuView>().AsSelf();

            builder.RegisterType<IqiSetAstmE747Page>().As<IPage>();
            builder.RegisterType<IqiSetAstmE747ViewModel>().AsSelf();
            builder.RegisterType<IqiSetAstmE747View>().AsSelf();

            builder.RegisterType<IqiSetIso192321Page>().As<IPage>();
            builder.RegisterType<IqiSetIso192321ViewModel>().AsSelf();
            builder.RegisterType<IqiSetIso192321View>().AsSelf();

            builder.RegisterType<IqiSetIso192322Page>().As<IPage>();
            builder.RegisterType<IqiSetIso192322ViewModel>().AsSelf();
            builder.RegisterType<IqiSetIso192322View>().AsSelf();

            builder.RegisterType<IqiSetIso192325Page>().As<IPage>();
            builder.RegisterType<IqiSetIso192325ViewModel>().AsSelf();
            builder.RegisterType<IqiSetIso192325View>().AsSelf();

            builder.RegisterType<IqiSetAstmE1742Page>().As<IPage>();
            builder.RegisterType<IqiSetAstmE1742ViewModel>().AsSelf();
            builder.RegisterType<IqiSetAstmE1742View>().AsSelf();

            builder.RegisterType<IqiSetAstmE1025Page>().As<IPage>();
            builder.RegisterType<IqiSetAstmE1025ViewModel>().AsSelf();
            builder.RegisterType<IqiSetAstmE1025View>().AsSelf();

            builder.RegisterType<IqiEstimatorPage>().As<IPage>();
            builder.RegisterType<IqiEstimatorViewModel>().AsSelf();
            builder.RegisterType<IqiEstimatorView>().AsSelf();

            builder.RegisterType<ProjectionCalculationPage>().As<IPage>();
            builder.RegisterType<ProjectionCalculationViewModel>().AsSelf();
            builder.RegisterType<ProjectionCalculationView>().AsSelf();

            builder.RegisterType<CtPenetrationPage>().As<IPage>();
            builder.RegisterType<CtPenetrationViewModel>().AsSelf();
            builder.RegisterType<CtPenetrationView>().AsSelf();

            builder.RegisterType<PinnedToolManagerPage>().As<IPage>();
            builder.RegisterType<PinnedToolManagerViewModel>().AsSelf();
            builder.RegisterType<PinnedToolManagerView>().AsSelf();

            // One WikiPage per lifetime scope: every consumer within a scope shares it, and each
            // new scope gets its own.
            builder.RegisterType<WikiPage>().AsSelf().InstancePerLifetimeScope().As<IPage>();
            builder.RegisterType<WikiView>().AsSelf();

            builder.RegisterType<AboutPage>().As<IPage>();
            builder.RegisterType<AboutView>().AsSelf();

            builder.RegisterType<AboutVendorPage>().As<IPage>();
            builder.RegisterType<AboutVendorView>().AsSelf();
        }

        /// <summary>
        /// Each call wraps the same root container in a new LifetimeFactory. The constructor must
        /// have completed first, which is guaranteed because the container is built there.
        /// </summary>
        public LifetimeFactory Start()
        {
            return new LifetimeFactory(_container);
        }

        public ILogger GetLogger()
        {
            // Resolves from the root container, so any logger registered per scope is not picked
            // up here.
            return _container.Resolve<ILogger>();
        }
    }
}
