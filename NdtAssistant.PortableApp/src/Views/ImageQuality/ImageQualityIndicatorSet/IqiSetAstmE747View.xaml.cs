/*
 * Xamarin.Forms content view that builds its compiled XAML layout and keeps the view model passed
 * to it in a read-only property.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.PortableApp.Views.ImageQuality.ImageQualityIndicatorSet
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IqiSetAstmE747View : ContentView
    {
        public IqiSetAstmE747View(IqiSetAstmE747ViewModel viewModel)
        {
            // Set before InitializeComponent, so ViewModel is already assigned while the XAML
            // loads.
            ViewModel = viewModel;
            InitializeComponent();
        }

        public IqiSetAstmE747ViewModel ViewModel { get; }
    }
}
