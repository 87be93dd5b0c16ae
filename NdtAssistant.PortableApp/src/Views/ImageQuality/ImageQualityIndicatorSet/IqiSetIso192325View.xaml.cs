/*
 * Content view bound to its injected view model, which triggers the lookup once, the first time
 * the view gets a parent.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.PortableApp.Views.ImageQuality.ImageQualityIndicatorSet {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IqiSetIso192325View : ContentView {
        private bool _hasBeenOpened = false;

        public IqiSetIso192325View(IqiSetIso192325ViewModel viewModel) {
            ViewModel = viewModel;
            InitializeComponent();
        }

        public IqiSetIso192325ViewModel ViewModel { get; }

        /// <summary>
        /// OnParentSet can fire again when the view is moved or re-attached, and the flag keeps the
        /// table from being reloaded then.
        /// </summary>
        protected override void OnParentSet() {
            if (!_hasBeenOpened) {
                _hasBeenOpened = true;
                ViewModel.ExecuteUseCase();
            }
        }
    }
}
