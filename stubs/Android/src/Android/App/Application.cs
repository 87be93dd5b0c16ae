// Stand-in for the Android host: android.app.Application, whose static Context is the app's context.
using Android.Content;

namespace Android.App
{
    public class Application : ContextWrapper
    {
        public static Android.Content.Context Context { get; internal set; } = new Application();
    }
}
