/*
 * Compiled-XAML content view that exposes the view model given to its constructor as a read-only
 * property.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.PortableApp.Views.ImageQuality
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImageQualtityIndicatorConverterView : ContentView
    {
        public ImageQualtityIndicatorConverterView(ImageQualityIndicatorConverterViewModel viewModel)
        {
            // Assigned before InitializeComponent, so ViewModel is already set while the XAML
            // loads.
            ViewModel = viewModel;
            InitializeComponent();
        }

        public ImageQualityIndicatorConverterViewModel ViewModel { get; }
    }
}
