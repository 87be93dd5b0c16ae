/*
 * Keeps the view model passed to its constructor in a get-only property, then loads the page's
 * compiled XAML layout.
 */
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.PortableApp.Views.ImageQuality;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class IqiEstimatorView
{
   public IqiEstimatorView(IqiEstimatorViewModel viewModel)
   {
      ViewModel = viewModel;
      InitializeComponent();
   }

   public IqiEstimatorViewModel ViewModel
   {
      get;
   }
}
