
/*
 * Xamarin.Forms content view with compiled XAML that keeps the view model passed to its
 * constructor in a read-only property.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.PortableApp.Views.ImageQuality.ImageQualityIndicatorSet
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IqiSetIso192322View : ContentView
    {
        public IqiSetIso192322View(IqiSetIso192322ViewModel viewModel)
        {
            // Assigned before InitializeComponent, so ViewModel is already set while the XAML
            // loads.
            ViewModel = viewModel;
            InitializeComponent();
        }

        public IqiSetIso192322ViewModel ViewModel { get; }
    }
}
