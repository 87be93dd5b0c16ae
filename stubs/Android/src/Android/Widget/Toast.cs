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
        private Toast(string text, ToastLength duration)
        {
            Text = text;
            Duration = duration;
        }

        public string Text { get; }

        public ToastLength Duration { get; }

        public static Toast MakeText(Context? context, string text, ToastLength duration) => new Toast(text, duration);

        public void Show() => ConsoleScreen.Notify("toast: " + Text);
    }
}
