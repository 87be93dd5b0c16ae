/*
 * Contract for layers that draw themselves onto a SkiaSharp canvas.
 */
using SkiaSharp;

namespace BrariTia.NdtAssistant.ImageViewer.Controls.Touch.Contracts
{
    public interface IPaintable
    {
        void Paint(SKCanvas canvas);
    }
}
