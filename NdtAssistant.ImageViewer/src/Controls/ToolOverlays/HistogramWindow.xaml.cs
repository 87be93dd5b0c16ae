/*
 * Shows the attached view model's histogram on a Skia canvas inside a tool window. The paint
 * handler gives the renderer the current surface size and then draws with it. When a view model is
 * attached, the window follows that model's histogram changes and also takes any histogram already
 * present. Both paths store the histogram on the renderer and then request a repaint.
 */
using System.Linq.Expressions;
using BrariTia.NdtAssistant.ImageViewer.Skia;
using BrariTia.NdtAssistant.ImageViewer.Views;
using BrariTia.NdtAssistant.Foundation;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using ObriTia.ImageHandling;
using BrariTia.NdtAssistant.Foundation.UserInterface.Async;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.ImageViewer.Controls.ToolOverlays
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistogramWindow : ToolWindow
    {
        private readonly HistogramRenderer _renderer;

        public HistogramWindow()
        {
            _renderer = new HistogramRenderer();
            InitializeComponent();
        }

        private void SKCanvasView_OnPaintSurface(object sender, SKPaintSurfaceEventArgs args)
        {
            // The size is taken from the surface in pixels on every paint, so the renderer follows
            // resizes.
            _renderer.Width = args.Info.Width;
            _renderer.Height = args.Info.Height;
            _renderer.Paint(args.Surface.Canvas);
        }

        protected override void OnViewModelChanged(ImageDisplayViewModel? oldValue, ImageDisplayViewModel? newValue)
        {
            base.OnViewModelChanged(oldValue, newValue);

            if (newValue != null)
            {
                newValue.OnChangeOf(vm => vm.Histogram)
                    .Do(vm =>
                    {
                        _renderer.Histogram = vm.Histogram;
                        // The repaint request is routed through the dispatcher.
                        Dispatcher.InvokeOnMainThreadBlocking(() => _canvasView.InvalidateSurface());
                    });

                // Takes a histogram that already exists when the view model is attached, rather
                // than waiting for a change notification.
                if (newValue.Histogram != null)
                {
                    _renderer.Histogram = newValue.Histogram;
                    _canvasView.InvalidateSurface();
                }
            }
        }
    }
}
