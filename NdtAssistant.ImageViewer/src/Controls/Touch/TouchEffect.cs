using Xamarin.Forms;

namespace BrariTia.NdtAssistant.ImageViewer.Controls.Touch
{
    /// <summary>
    /// Touch tracking for the view it is added to. The platform side of the effect (registered
    /// under "BrariTia.TouchEffect") reports every touch through <see cref="OnTouchAction"/>.
    /// </summary>
    public class TouchEffect : RoutingEffect
    {
        public TouchEffect() : base("BrariTia.TouchEffect")
        {
        }

        public event TouchActionEventHandler? TouchAction;

        public void OnTouchAction(Element element, TouchActionEventArgs args)
        {
            TouchAction?.Invoke(element, args);
        }
    }
}
