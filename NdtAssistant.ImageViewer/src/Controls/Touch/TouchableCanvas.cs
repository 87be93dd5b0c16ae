using System.Collections.Generic;
using System.Linq;
using BrariTia.NdtAssistant.ImageViewer.Controls.Touch.Contracts;
using SkiaSharp;
using SkiaSharp.Views.Forms;

namespace BrariTia.NdtAssistant.ImageViewer.Controls.Touch
{
    /// <summary>
    /// Canvas that paints its layers in order, the last one on top, and hands each finger to the
    /// top-most layer that wants it when the finger goes down.
    /// </summary>
    public class TouchableCanvas : SKCanvasView
    {
        private readonly Dictionary<long, ITouchablePaintable> _touchOwners = new Dictionary<long, ITouchablePaintable>();

        public TouchableCanvas()
        {
            var touchEffect = new TouchEffect();
            touchEffect.TouchAction += OnTouchAction;
            Effects.Add(touchEffect);
        }

        public IList<ITouchablePaintable> Paintables { get; } = new List<ITouchablePaintable>();

        /// <summary>
        /// Repaints on the main thread; layers suggest it from any thread.
        /// </summary>
        public void SuggestRepainting()
        {
            Dispatcher.BeginInvokeOnMainThread(InvalidateSurface);
        }

        protected override void OnPaintSurface(SKPaintSurfaceEventArgs e)
        {
            base.OnPaintSurface(e);
            var canvas = e.Surface.Canvas;
            canvas.Clear();
            foreach (var paintable in Paintables)
            {
                paintable.Paint(canvas);
            }
        }

        private void OnTouchAction(object sender, TouchActionEventArgs args)
        {
            // Device-independent units to canvas pixels.
            var point = new SKPoint((float)(CanvasSize.Width * args.Location.X / Width),
                (float)(CanvasSize.Height * args.Location.Y / Height));

            if (args.Type == TouchActionType.Pressed)
            {
                var owner = Paintables.LastOrDefault(p => p.HitTest(point));
                if (owner == null)
                {
                    return;
                }

                _touchOwners[args.Id] = owner;
            }

            if (!_touchOwners.TryGetValue(args.Id, out var touched))
            {
                return;
            }

            if (args.Type == TouchActionType.Released || args.Type == TouchActionType.Cancelled)
            {
                _touchOwners.Remove(args.Id);
            }

            touched.ProcessTouchEvent(args.Id, args.Type, point);
            InvalidateSurface();
        }
    }
}
