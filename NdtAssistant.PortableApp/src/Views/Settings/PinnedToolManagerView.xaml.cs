namespace BrariTia.NdtAssistant.PortableApp.Views.Settings
{
    using System;

    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    /// <summary>
    /// Vista para administrar herramientas fijadas.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public sealed partial class PinnedToolManagerView : ContentView, IDisposable
    {
        private bool _disposed;

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="PinnedToolManagerView"/>.
        /// </summary>
        /// <param name="viewModel">El modelo de la vista.</param>
        public PinnedToolManagerView(PinnedToolManagerViewModel viewModel)
        {
            // Set before InitializeComponent because the XAML binds to ViewModel through the _this
            // reference while the page loads.
            this.ViewModel = viewModel;
            this.InitializeComponent();
        }

        /// <summary>
        /// Obtiene el modelo de la vista.
        /// </summary>
        public PinnedToolManagerViewModel ViewModel { get; }

        /// <summary>
        /// Saves the pinned and unpinned lists on the first call only; repeated calls do nothing,
        /// so the save is never started twice.
        /// </summary>
        public void Dispose()
        {
            if (!this._disposed)
            {
                this.ViewModel.BeginSave();
            }

            this._disposed = true;
        }
    }
}
