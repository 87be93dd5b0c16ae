/*
 * Tracks a single rectangular drag gesture. The touch id and the start point stay fixed, Update
 * moves the end point, and GetRect spans the two points.
 */
using SkiaSharp;

namespace BrariTia.NdtAssistant.ImageViewer.CanvasLayers
{
    public class RectangularTouchSelection
    {
        public long Id { get; }

        public SKPoint StartPoint { get; }

        public SKPoint EndPoint { get; private set; }

        public RectangularTouchSelection(long id, SKPoint point)
        {
            this.Id = id;
            this.StartPoint = point;
            // The rectangle has zero size at the press point until the first Update.
            this.EndPoint = point;
        }

        public SKRect GetRect()
        {
            // Corners are passed as given, so dragging up or left gives a rect whose Left exceeds
            // Right or Top exceeds Bottom.
            return new SKRect(this.StartPoint.X, this.StartPoint.Y, this.EndPoint.X, this.EndPoint.Y);
        }

        public void Update(SKPoint point)
        {
            this.EndPoint = point;
        }
    }
}
