// Stand-in for the Android host: android.view.View with its Touch event, and ViewGroup, as the stand-in
// screen's native views (Xamarin.Forms.Platform.Android.ConsoleRenderer) are.
using System;
using Android.Content;

namespace Android.Views
{
    public class View
    {
        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public event EventHandler<TouchEventArgs>? Touch;

        /// <summary>A view without a touch listener takes no touch; with one, the listener decides (Handled).</summary>
        internal bool DispatchTouch(MotionEvent e)
        {
            if (Touch == null)
            {
                return false;
            }

            var args = new TouchEventArgs(true, e);
            Touch(this, args);
            return args.Handled;
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent? e)
            {
                Handled = handled;
                Event = e;
            }

            public bool Handled { get; set; }

            public MotionEvent? Event { get; }
        }
    }

    public abstract class ViewGroup : View
    {
        protected ViewGroup(Context context)
            : base(context)
        {
        }
    }
}
