// Stand-in for the Android host: android.content.Context with the app's folders, content resolver and
// activity start.
using Android.App;

namespace Android.Content
{
    public abstract class Context
    {
        public virtual Context ApplicationContext => Application.Context;

        public virtual ContentResolver ContentResolver => ContentResolver.Instance;

        public virtual string PackageName => ActivityThread.PackageName;

        /// <summary>The app's private files folder (&lt;data root&gt;/files).</summary>
        public virtual Java.IO.File FilesDir => ActivityThread.FilesDir;

        /// <summary>The app's cache folder (&lt;data root&gt;/cache).</summary>
        public virtual Java.IO.File CacheDir => ActivityThread.CacheDir;

        /// <summary>The app's own folder on the external storage (created on first use, as on Android).</summary>
        public virtual Java.IO.File? GetExternalFilesDir(string? type)
        {
            var folder = new Java.IO.File(new Java.IO.File(ActivityThread.ExternalStorage, "Android/data/" + PackageName), "files");
            if (type != null)
            {
                folder = new Java.IO.File(folder, type);
            }

            folder.Mkdirs();
            return folder;
        }

        public virtual void StartActivity(Intent intent) => ActivityThread.StartActivity(intent);
    }

    public class ContextWrapper : Context
    {
    }
}
