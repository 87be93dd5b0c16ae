/*
 * Delegate type for handlers receiving TouchActionEventArgs from a sender.
 */
namespace BrariTia.NdtAssistant.ImageViewer.Controls.Touch
{
    public delegate void TouchActionEventHandler(object sender, TouchActionEventArgs args);
}
