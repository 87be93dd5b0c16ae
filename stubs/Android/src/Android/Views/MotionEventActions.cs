// Stand-in for the Android host: the touch actions of android.view.MotionEvent, as the stand-in
// touch screen (Xamarin.Forms.Platform.Android.TouchScreen) reports them.
namespace Android.Views
{
    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
    }
}
