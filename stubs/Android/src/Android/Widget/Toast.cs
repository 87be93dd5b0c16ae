// Stand-in for the Android host: android.widget.Toast; Show puts the message on the stand-in screen.
using Android.Content;
using Xamarin.Forms.Platform.Android;

namespace Android.Widget
{
    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    public class Toast
    {
        private readonly string _text;

        private Toast(string text)
        {
            _text = text;
        }

        public static Toast MakeText(Context? context, string text, ToastLength duration) => new Toast(text);

        public void Show() => ConsoleScreen.Notify("toast: " + _text);
    }
}
