/*
 * A XAML page, compiled at build time, that receives its view model in the constructor and exposes
 * it through a read-only property.
 */
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.PortableApp.Views.ImageQuality.ImageQualityIndicatorSet
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IqiSetAstmE1025View
    {
        public IqiSetAstmE1025ViewModel ViewModel { get; }
        public IqiSetAstmE1025View(IqiSetAstmE1025ViewModel viewModel)
        {
            // Assigned before InitializeComponent, so ViewModel already holds the view model while
            // the controls from the markup are built.
            ViewModel = viewModel;
            InitializeComponent();
        }
    }
}
