// Stand-in for Android's touch screen. The stand-in screen's command `drag N X1 Y1 X2 Y2` sends one
// finger's touch to view N: Down at (X1,Y1), Moves along the line, Up at (X2,Y2); with X3 Y3 X4 Y4 a second
// finger moves from (X3,Y3) to (X4,Y4) at the same time, as in a pinch. Locations are in the
// view's own device-independent units, as a Forms touch effect reports them. Whatever plays the part of
// the Android touch effect subscribes to Touch and sets Handled when it took the event; a touch nothing took
// becomes a pan of the nearest view with a PanGestureRecognizer.
using System;
using System.Linq;
using Android.OS;
using Android.Views;

namespace Xamarin.Forms.Platform.Android
{
    public sealed class TouchScreenEventArgs : EventArgs
    {
        public TouchScreenEventArgs(VisualElement view, long id, MotionEventActions action, Point location, bool isInContact)
        {
            View = view;
            Id = id;
            Action = action;
            Location = location;
            IsInContact = isInContact;
        }

        /// <summary>The view the finger is on (the numbered element).</summary>
        public VisualElement View { get; }

        /// <summary>The finger's pointer id (0 for the first finger, as on Android).</summary>
        public long Id { get; }

        public MotionEventActions Action { get; }

        public Point Location { get; }

        public bool IsInContact { get; }

        public bool Handled { get; set; }
    }

    public static class TouchScreen
    {
        private const int MoveSteps = 8;
        private static int _panGestureId;

        public static event EventHandler<TouchScreenEventArgs>? Touch;

        /// <summary>
        /// One finger from <paramref name="from"/> to <paramref name="to"/>, and with <paramref name="second"/> a
        /// second finger moving at the same time (a pinch); true if a handler took it.
        /// </summary>
        internal static bool Drag(VisualElement view, Point from, Point to, (Point From, Point To)? second = null)
        {
            var fingers = second == null ? new[] { (from, to) } : new[] { (from, to), second.Value };
            var handled = false;
            for (var id = 0; id < fingers.Length; id++)
                handled |= Send(view, id, MotionEventActions.Down, fingers[id].Item1, true);
            for (var step = 1; step <= MoveSteps; step++)
            {
                var t = (double)step / MoveSteps;
                for (var id = 0; id < fingers.Length; id++)
                {
                    var (start, end) = fingers[id];
                    handled |= Send(view, id, MotionEventActions.Move, new Point(start.X + (end.X - start.X) * t, start.Y + (end.Y - start.Y) * t), true);
                }
            }

            for (var id = 0; id < fingers.Length; id++)
                handled |= Send(view, id, MotionEventActions.Up, fingers[id].Item2, false);
            return handled || Pan(view, to.X - from.X, to.Y - from.Y);
        }

        // A touch no handler took is a pan, as Forms' gesture handling on Android makes it: for the nearest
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

        private static bool Send(VisualElement view, long id, MotionEventActions action, Point location, bool isInContact)
        {
            var args = new TouchScreenEventArgs(view, id, action, location, isInContact);
            Touch?.Invoke(null, args);
            Looper.MainLooper.RunPending();
            return args.Handled;
        }
    }
}
