/*
 * Contract for layers that answer hit tests and accept touch events identified by id.
 */
using SkiaSharp;

namespace BrariTia.NdtAssistant.ImageViewer.Controls.Touch.Contracts
{
    public interface ITouchable
    {
        bool HitTest(SKPoint location);

        void ProcessTouchEvent(long id, TouchActionType type, SKPoint location);
    }
}
