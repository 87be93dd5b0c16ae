/*
 * Compiled XAML content view that takes its view model through the constructor and exposes it
 * read-only.
 */
using BrariTia.NdtAssistant.Localization;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.PortableApp.Views.ImageQuality.ImageQualityIndicatorSet
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IqiSetIso192321View : ContentView
    {
        #region constructors...
        public IqiSetIso192321View(IqiSetIso192321ViewModel viewModel)
        {
            // Assigned before InitializeComponent, so the property already holds the view model
            // while the XAML loads.
            ViewModel = viewModel;
            InitializeComponent();
        }
        #endregion
        
        #region mvvm support properties...
        /// <summary>
        /// Get-only, so the constructor's view model stays fixed for the view's lifetime.
        /// </summary>
        public IqiSetIso192321ViewModel ViewModel { get; }
        #endregion
    }
}
