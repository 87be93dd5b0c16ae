/*
 * Forwards focus events from this Xamarin.Forms view to the view model passed into its
 * constructor, either to sanitize distances or to turn UseMopt off.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.PortableApp.Views.GeometricCalculations
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuickCalculatorView : ContentView
    {
        public QuickCalculatorView(QuickCalculatorViewModel viewModel)
        {
            // Assigned before InitializeComponent, so ViewModel is set while the XAML loads.
            ViewModel = viewModel;

            InitializeComponent();
        }        

        public QuickCalculatorViewModel ViewModel { get; }

        #region EventHandler

        private void SanitizeDistances(object sender, FocusEventArgs e)
        {
            ViewModel.SanitizeDistances();
        }

        /// <summary>
        /// Any focus event wired here resets UseMopt to false.
        /// </summary>
        private void NotUseMopt(object sender, FocusEventArgs e)
        {
            ViewModel.UseMopt = false;
        }

        #endregion
    }
}
