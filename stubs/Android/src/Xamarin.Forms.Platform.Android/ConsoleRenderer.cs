// Stand-in for Xamarin.Forms' Android renderers as far as touch goes: every element the stand-in screen
// lays out gets one as its native view (an Android ViewGroup) and its IEffectControlProvider, so the
// app's exported platform effects attach to it. The screen's command `drag N X1 Y1 X2 Y2` becomes the
// MotionEvents Android sends: finger 0 down at (X1,Y1), moving along the line, up at (X2,Y2); with
// X3 Y3 X4 Y4 finger 1 goes down after it, moves from (X3,Y3) to (X4,Y4) at the same time and goes up
// first, as in a pinch. Locations are given in the touched view's device-independent units. As on
// Android, the touched view is offered the touch first, then each parent; a touch nothing took
// becomes a pan of the nearest view with a PanGestureRecognizer.
using System.Linq;
using Android.OS;
using Android.Views;

namespace Xamarin.Forms.Platform.Android
{
    internal sealed class ConsoleRenderer : ViewGroup, IEffectControlProvider
    {
        private const int MoveSteps = 8;
        private static int _panGestureId;

        private ConsoleRenderer()
            : base(global::Android.App.Application.Context)
        {
        }

        internal static void Attach(VisualElement element)
        {
            element.EffectControlProvider ??= new ConsoleRenderer();
        }

        /// <summary>
        /// One finger from <paramref name="from"/> to <paramref name="to"/>, and with <paramref name="second"/> a
        /// second finger moving at the same time (a pinch); true if a view or a pan took it.
        /// </summary>
        internal static bool Drag(VisualElement view, Point from, Point to, (Point From, Point To)? second)
        {
            var fingers = second == null ? new[] { (from, to) } : new[] { (from, to), second.Value };
            var offset = Point.Zero;
            for (Element? element = view; element is VisualElement visual; element = element.Parent)
            {
                if (visual.EffectControlProvider is ConsoleRenderer native && native.Gesture(fingers, offset))
                {
                    return true;
                }

                // The parent measures locations from its own corner.
                offset = offset.Offset(visual.X, visual.Y);
            }

            return Pan(view, to.X - from.X, to.Y - from.Y);
        }

        void IEffectControlProvider.RegisterEffect(Effect effect)
        {
            (effect as PlatformEffect)?.SetContainer(this);
        }

        // The whole gesture goes to this view if it takes the first finger's Down.
        private bool Gesture((Point From, Point To)[] fingers, Point offset)
        {
            if (!Send(MotionEventActions.Down, 0, 1, 0))
            {
                return false;
            }

            if (fingers.Length > 1)
            {
                Send(MotionEventActions.PointerDown, 1, 2, 0);
            }

            for (var step = 1; step <= MoveSteps; step++)
            {
                Send(MotionEventActions.Move, 0, fingers.Length, (double)step / MoveSteps);
            }

            if (fingers.Length > 1)
            {
                Send(MotionEventActions.PointerUp, 1, 2, 1);
            }

            Send(MotionEventActions.Up, 0, 1, 1);
            return true;

            bool Send(MotionEventActions action, int actionIndex, int count, double t)
            {
                var pointers = fingers.Take(count).Select((finger, id) => (id,
                    (float)((offset.X + finger.From.X + (finger.To.X - finger.From.X) * t) * ConsoleScreen.Density),
                    (float)((offset.Y + finger.From.Y + (finger.To.Y - finger.From.Y) * t) * ConsoleScreen.Density))).ToArray();
                var handled = DispatchTouch(new MotionEvent(action, actionIndex, pointers));
                Looper.MainLooper.RunPending();
                return handled;
            }
        }

        // A touch no view took is a pan, as Forms' gesture handling on Android makes it: for the nearest
        // view (the touched one or a parent) with a pan recognizer, started, running with the total
        // distance so far, completed.
        private static bool Pan(VisualElement view, double totalX, double totalY)
        {
            for (Element? element = view; element != null; element = element.Parent)
            {
                if (!(element is View panned) || !(panned.GestureRecognizers.OfType<PanGestureRecognizer>().FirstOrDefault() is IPanGestureController pan))
                {
                    continue;
                }

                var gestureId = ++_panGestureId;
                pan.SendPanStarted(panned, gestureId);
                for (var step = 1; step <= MoveSteps; step++)
                {
                    var t = (double)step / MoveSteps;
                    pan.SendPan(panned, totalX * t, totalY * t, gestureId);
                    Looper.MainLooper.RunPending();
                }

                pan.SendPanCompleted(panned, gestureId);
                Looper.MainLooper.RunPending();
                return true;
            }

            return false;
        }
    }
}
