// Stand-in for Android's touch screen. The stand-in screen's command `drag N X1 Y1 X2 Y2` sends one
// finger's touch to view N: Down at (X1,Y1), Moves along the line, Up at (X2,Y2). Locations are in the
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

        /// <summary>One finger from <paramref name="from"/> to <paramref name="to"/>; true if a handler took it.</summary>
        internal static bool Drag(VisualElement view, Point from, Point to)
        {
            var handled = Send(view, MotionEventActions.Down, from, true);
            for (var step = 1; step <= MoveSteps; step++)
            {
                var t = (double)step / MoveSteps;
                handled |= Send(view, MotionEventActions.Move, new Point(from.X + (to.X - from.X) * t, from.Y + (to.Y - from.Y) * t), true);
            }

            handled |= Send(view, MotionEventActions.Up, to, false);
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

        private static bool Send(VisualElement view, MotionEventActions action, Point location, bool isInContact)
        {
            var args = new TouchScreenEventArgs(view, 0, action, location, isInContact);
            Touch?.Invoke(null, args);
            Looper.MainLooper.RunPending();
            return args.Handled;
        }
    }
}
