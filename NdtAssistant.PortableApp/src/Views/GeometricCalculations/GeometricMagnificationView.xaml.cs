/*
 * Draws the geometry canvas through a renderer built from the view model, and repaints it whenever
 * any view model property changes. The paint handler is attached when the view gets a parent, and
 * detached when the parent is cleared or the view is disposed. The canvas height follows its width
 * at a fixed ratio.
 */
using System;
using BrariTia.NdtAssistant.PortableApp.Graphics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.PortableApp.Views.GeometricCalculations
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public sealed partial class GeometricMagnificationView : ContentView, IDisposable
    {
        private readonly GeometricMagnificationRenderer _renderer;
        private readonly double _canvasReferenceHeight = 720;
        private readonly double _canvasReferenceWidth = 1080;

        public GeometricMagnificationView(GeometricMagnificationViewModel viewModel)
        {
            ViewModel = viewModel;
            InitializeComponent();

            _renderer = new GeometricMagnificationRenderer(ViewModel);

            ViewModel.PropertyChanged += (_, __) => _geometryCanvas.InvalidateSurface();
        }

        public GeometricMagnificationViewModel ViewModel { get; }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // Uses the canvas's current width, not the width passed in, and keeps a 720:1080
            // ratio. For example, a width of 540 gives a height request of 720 × 540 / 1080 = 360.
            _geometryCanvas.HeightRequest = _canvasReferenceHeight * _geometryCanvas.Width / _canvasReferenceWidth;
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();

            if (Parent != null)
            {
                _geometryCanvas.PaintSurface += _renderer.Render;
            }
            else
            {
                _geometryCanvas.PaintSurface -= _renderer.Render;
            }
        }
        public void Dispose()
        {
            if (_geometryCanvas != null)
            {
                _geometryCanvas.PaintSurface -= _renderer.Render;
            }
        }
    }
}
