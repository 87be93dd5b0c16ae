// Stand-in for SkiaSharp.Views.Forms (SKCanvasView, SKPaintSurfaceEventArgs): written from the app's calls, not the
// real library.
using System;
using Xamarin.Forms;

namespace SkiaSharp.Views.Forms
{
    public class SKPaintSurfaceEventArgs : EventArgs
    {
        public SKPaintSurfaceEventArgs(SKSurface surface, SKImageInfo info)
        {
            Surface = surface;
            Info = info;
        }

        public SKSurface Surface { get; }

        public SKImageInfo Info { get; }
    }

    /// <summary>
    /// A view the app draws on with SkiaSharp. Each <see cref="InvalidateSurface"/>, and each new laid-out size,
    /// raises <see cref="PaintSurface"/> with a fresh surface of the view's size (Width x Height at one pixel per
    /// unit; before layout the requested size; at least 1 x 1), and keeps what was drawn in
    /// <see cref="LastDrawing"/>.
    /// </summary>
    public class SKCanvasView : View
    {
        private bool _painting;
        private bool _invalidatedWhilePainting;

        public event EventHandler<SKPaintSurfaceEventArgs>? PaintSurface;

        /// <summary>
        /// The size in pixels of the last surface painted.
        /// </summary>
        public SKSize CanvasSize { get; private set; }

        /// <summary>
        /// What the last paint drew.
        /// </summary>
        public SKImage? LastDrawing { get; private set; }

        public void InvalidateSurface()
        {
            if (_painting)
            {
                _invalidatedWhilePainting = true;
                return;
            }

            _painting = true;
            try
            {
                do
                {
                    _invalidatedWhilePainting = false;
                    Paint();
                }
                while (_invalidatedWhilePainting);
            }
            finally
            {
                _painting = false;
            }
        }

        protected virtual void OnPaintSurface(SKPaintSurfaceEventArgs e)
        {
            PaintSurface?.Invoke(this, e);
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            if (width > 0 && height > 0 && new SKSize((int)width, (int)height) != CanvasSize)
            {
                InvalidateSurface();
            }
        }

        private void Paint()
        {
            var info = new SKImageInfo(PixelsOf(Width, WidthRequest), PixelsOf(Height, HeightRequest));
            using (var surface = SKSurface.Create(info))
            {
                CanvasSize = new SKSize(info.Width, info.Height);
                OnPaintSurface(new SKPaintSurfaceEventArgs(surface, info));
                surface.Canvas.Flush();
                var previous = LastDrawing;
                LastDrawing = surface.Snapshot();
                previous?.Dispose();
            }
        }

        private static int PixelsOf(double laidOut, double requested)
        {
            return Math.Max(1, (int)(laidOut > 0 ? laidOut : requested));
        }
    }
}
