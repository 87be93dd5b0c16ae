// Stand-in for Xamarin.Forms' Android platform: the base of an app's Android effects, attached to the
// stand-in screen's native views (ConsoleRenderer), and the conversion from pixels to device-independent units.
using Android.Content;
using Android.Views;
using AView = Android.Views.View;

namespace Xamarin.Forms.Platform.Android
{
    public abstract class PlatformEffect : PlatformEffect<ViewGroup, AView>
    {
    }

    public static class ContextExtensions
    {
        public static double FromPixels(this Context self, double pixels) => pixels / ConsoleScreen.Density;
    }
}
