using System.Linq;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using BrariTia.NdtAssistant.ImageViewer.Controls.Touch;

namespace BrariTia.NdtAssistant.PortableApp.Android
{
    /// <summary>
    /// Android side of the image viewer's <see cref="TouchEffect"/>: passes every finger event of
    /// the touch screen to the effect on the touched view or the nearest parent that has one.
    /// </summary>
    public static class TouchEffectHandler
    {
        public static void Init()
        {
            TouchScreen.Touch -= OnTouch;
            TouchScreen.Touch += OnTouch;
        }

        private static void OnTouch(object? sender, TouchScreenEventArgs e)
        {
            var location = e.Location;
            for (Element element = e.View; element is VisualElement view; element = element.Parent)
            {
                var effect = element.Effects.OfType<TouchEffect>().FirstOrDefault();
                if (effect != null)
                {
                    effect.OnTouchAction(element, new TouchActionEventArgs(e.Id, ToTouchActionType(e.Action), location, e.IsInContact));
                    e.Handled = true;
                    return;
                }

                // The parent measures the location from its own corner.
                location = location.Offset(view.X, view.Y);
            }
        }

        private static TouchActionType ToTouchActionType(MotionEventActions action)
        {
            switch (action)
            {
                case MotionEventActions.Down:
                    return TouchActionType.Pressed;
                case MotionEventActions.Move:
                    return TouchActionType.Moved;
                case MotionEventActions.Up:
                    return TouchActionType.Released;
                default:
                    return TouchActionType.Cancelled;
            }
        }
    }
}
