/*
 * Combines touch handling and painting with an event that asks for a repaint.
 */
using System;

namespace BrariTia.NdtAssistant.ImageViewer.Controls.Touch.Contracts
{
    public interface ITouchablePaintable : ITouchable, IPaintable
    {
        event EventHandler<EventArgs> RepaintSuggested;
    }
}
