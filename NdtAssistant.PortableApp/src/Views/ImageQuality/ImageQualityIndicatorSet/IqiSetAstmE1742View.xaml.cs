/*
 * A Xamarin.Forms view that loads its compiled XAML and holds the view model given to its
 * constructor in a read-only property.
 */
using BrariTia.NdtAssistant.Foundation.UserInterface.MarkupExtensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.PortableApp.Views.ImageQuality.ImageQualityIndicatorSet
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IqiSetAstmE1742View : ContentView
    {
        public IqiSetAstmE1742ViewModel ViewModel { get; }

        public IqiSetAstmE1742View(IqiSetAstmE1742ViewModel viewModel)
        {
            // This is set before InitializeComponent, so any XAML that reads ViewModel while it
            // loads gets this instance instead of null.
            ViewModel = viewModel;
            InitializeComponent();
        }
    }
}
