/*
 * Supplies the dashboard's pinned-tool tiles plus commands that open the tool menu or the pin
 * manager. The pinned list is built once in the constructor and rebuilt whenever the config
 * provider raises ConfigurationChanged. Each rebuild maps the stored tool names to menu items
 * through MenuItemLibrary.
 */
using System.Windows.Input;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.PortableApp.Configuration;
using BrariTia.NdtAssistant.PortableApp.Navigation;
using Device = Xamarin.Forms.Device;
using IDispatcher = Xamarin.Forms.IDispatcher;
using TargetIdiom = Xamarin.Forms.TargetIdiom;

namespace BrariTia.NdtAssistant.PortableApp.Views.Dashboard;

public class PinnedToolsViewModel
{
    private readonly MenuItemLibrary _menuItemLibrary;
    private readonly INavigationHandler _navigation;
    private readonly IConfigProvider<DashboardConfig> _dashboardConfig;
    private readonly IDispatcher _dispatcher;

    public PinnedToolsViewModel(
        MenuItemLibrary menuItemLibrary,
        INavigationHandler navigation,
        MainMenuFactory _,
        IConfigProvider<DashboardConfig> dashboardConfig,
        IDispatcher dispatcher)
    {
        _menuItemLibrary = menuItemLibrary;
        _navigation = navigation;
        _dashboardConfig = dashboardConfig;
        _dispatcher = dispatcher;

        // Created before the change handler is attached and before the first PopulatePinnedTools
        // call, since both write into it.
        PinnedTools = new AtomicObservableCollection<MenuItem>(_dispatcher);
        OpenToolMenuCommand = new AsyncCommand(_ => _navigation.PushAsync("MainMenuPage"));
        ManagePinnedToolsCommand = new AsyncCommand(_ => _navigation.PushAsync("PinnedToolManagerPage"));

        // The event arguments are ignored, and every change triggers a full rebuild of the list.
        _dashboardConfig.ConfigurationChanged += (_, _) => PopulatePinnedTools();

        PopulatePinnedTools();
    }

    public ICommand OpenToolMenuCommand { get; }

    public ICommand ManagePinnedToolsCommand { get; }

    public AtomicObservableCollection<MenuItem> PinnedTools { get; }

    /// <summary>
    /// Tablets get 5 tiles per row, while phones and any other idiom get 3.
    /// </summary>
    public int PinnedToolsPerRow =>
        Device.Idiom switch
        {
            TargetIdiom.Phone => 3,
            TargetIdiom.Tablet => 5,
            _ => 3
        };

    private void PopulatePinnedTools()
    {
        // The clear-and-refill happens inside one modification scope. The using declaration
        // disposes that scope when the method exits.
        using var scope = PinnedTools.EnterModificationScope();
        scope.Items.Clear();
        foreach (var toolName in _dashboardConfig.Get().PinnedTools)
        {
            // Pins keep the order they have in the config.
            scope.Items.Add(_menuItemLibrary.Get(toolName));
        }
    }
}
