/*
 * Registers this effect so Xamarin.Forms resolves it as BrariTia.TouchEffect. OnAttached finds the
 * native view and the element's shared effect, and subscribes OnTouch only when both exist.
 * OnTouch maps each masked Android action to a press, release, move or cancel. Report converts one
 * pointer's position and passes it on.
 */
using System.Linq;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using BrariTia.NdtAssistant.ImageViewer.Controls.Touch;
using AView = Android.Views.View;
using FormsTouchEffect = BrariTia.NdtAssistant.ImageViewer.Controls.Touch.TouchEffect;

[assembly: ResolutionGroupName("BrariTia")]
[assembly: ExportEffect(typeof(BrariTia.NdtAssistant.PortableApp.Android.TouchEffect), "TouchEffect")]

namespace BrariTia.NdtAssistant.PortableApp.Android
{
    /// <summary>
    /// Android side of the image viewer's touch effect: reports every finger of the native view's
    /// touch events to the element's <see cref="FormsTouchEffect"/>, in device-independent units.
    /// </summary>
    public class TouchEffect : PlatformEffect
    {
        /// <summary>
        /// Both fields are set in OnAttached. Report dereferences them without checks, which holds
        /// because OnTouch is subscribed only when both were found.
        /// </summary>
        private AView? _view;
        private FormsTouchEffect? _touchEffect;

        protected override void OnAttached()
        {
            _view = Control ?? Container;
            _touchEffect = Element.Effects.OfType<FormsTouchEffect>().FirstOrDefault();
            if (_view != null && _touchEffect != null)
            {
                _view.Touch += OnTouch;
            }
        }

        protected override void OnDetached()
        {
            if (_view != null)
            {
                _view.Touch -= OnTouch;
            }
        }

        private void OnTouch(object? sender, AView.TouchEventArgs e)
        {
            if (e.Event is not MotionEvent motion)
            {
                return;
            }

            switch (motion.ActionMasked)
            {
                case MotionEventActions.Down:
                case MotionEventActions.PointerDown:
                    // Down is the first finger and PointerDown each further one. ActionIndex picks
                    // the finger that changed, and that finger is reported as in contact.
                    Report(motion, motion.ActionIndex, TouchActionType.Pressed, true);
                    break;
                case MotionEventActions.Up:
                case MotionEventActions.PointerUp:
                    Report(motion, motion.ActionIndex, TouchActionType.Released, false);
                    break;
                case MotionEventActions.Move:
                case MotionEventActions.Cancel:
                    // These carry every finger that is down.
                    var moved = motion.ActionMasked == MotionEventActions.Move;
                    for (var index = 0; index < motion.PointerCount; index++)
                    {
                        Report(motion, index, moved ? TouchActionType.Moved : TouchActionType.Cancelled, moved);
                    }

                    break;
            }
        }

        /// <summary>
        /// The index is a pointer's position within this event and can change between events.
        /// GetPointerId gives the id a finger keeps while it is down, so the shared effect can
        /// track fingers by it.
        /// </summary>
        private void Report(MotionEvent motion, int index, TouchActionType type, bool isInContact)
        {
            // Motion events are in pixels of the view; the effect reports device-independent units.
            var context = _view!.Context;
            // FromPixels divides by the display density. At density 2, a touch at pixel 300
            // becomes 150.
            var location = new Point(context.FromPixels(motion.GetX(index)), context.FromPixels(motion.GetY(index)));
            _touchEffect!.OnTouchAction(Element, new TouchActionEventArgs(motion.GetPointerId(index), type, location, isInContact));
        }
    }
}
