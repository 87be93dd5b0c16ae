// Stand-in for the Android host: the touch actions of android.view.MotionEvent that the stand-in
// screen's native views (Xamarin.Forms.Platform.Android.ConsoleRenderer) send.
namespace Android.Views
{
    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
        PointerDown = 5,
        PointerUp = 6,
    }
}
