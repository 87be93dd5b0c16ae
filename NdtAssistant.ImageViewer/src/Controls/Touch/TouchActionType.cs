/*
 * Kinds of touch event passed to ProcessTouchEvent, from Entered to Cancelled.
 */
namespace BrariTia.NdtAssistant.ImageViewer.Controls.Touch
{
    public enum TouchActionType
    {
        Entered,
        Pressed,
        Moved,
        Released,
        Exited,
        Cancelled,
    };
}
