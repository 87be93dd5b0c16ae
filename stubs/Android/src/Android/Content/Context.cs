// Stand-in for the Android host: android.content.Context with the app's folders, content resolver and
// activity start.
using Android.App;

namespace Android.Content
{
    public abstract class Context
    {
        public virtual Context ApplicationContext => Application.Context;

        public virtual ContentResolver ContentResolver => ContentResolver.Instance;

        /// <summary>The app's private files folder (&lt;data root&gt;/files).</summary>
        public virtual Java.IO.File FilesDir => ActivityThread.FilesDir;

        /// <summary>The app's cache folder (&lt;data root&gt;/cache).</summary>
        public virtual Java.IO.File CacheDir => ActivityThread.CacheDir;

        public virtual void StartActivity(Intent intent) => ActivityThread.StartActivity(intent);
    }

    public class ContextWrapper : Context
    {
    }
}
