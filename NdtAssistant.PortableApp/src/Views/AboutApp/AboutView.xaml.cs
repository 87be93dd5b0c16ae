/*
 * Shows an about screen with version details and two commands that push fixed navigation targets
 * through the injected handler: a local markdown document and a named page.
 */
namespace BrariTia.NdtAssistant.PortableApp.Views.AboutApp
{
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class AboutView : Xamarin.Forms.ContentView
    {
        public AboutView(
            VersionInfo versionInfo
            , Foundation.UserInterface.Navigation.INavigationHandler navigationHandler
            )
        {
            VersionInfo = versionInfo;
            // Each command ignores its parameter and pushes the same target every time.
            ViewOpenSourceCommand = new Foundation.UserInterface.AsyncCommand(_ => navigationHandler.PushAsync("local://BrariTia.NdtAssistant.Wiki.OpenSource.md"));
            ViewVendorInfoCommand = new Foundation.UserInterface.AsyncCommand(_ => navigationHandler.PushAsync("AboutVendorPage"));

            // The properties are set first, so they already hold values when the XAML loads.
            InitializeComponent();
        }

        public VersionInfo VersionInfo { get; }
        public System.Windows.Input.ICommand ViewOpenSourceCommand { get; }
        public System.Windows.Input.ICommand ViewVendorInfoCommand { get; }
    }
}
