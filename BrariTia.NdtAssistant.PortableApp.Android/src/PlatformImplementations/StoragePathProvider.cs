using Android.App;
using BrariTia.NdtAssistant.Foundation.Multiplatform.FileSystem;

namespace BrariTia.NdtAssistant.PortableApp.Android.PlatformImplementations
{
    /// <summary>
    /// The Android folders: the app's private files folder for the library and database, its cache
    /// folder, and the shared external storage the file browser starts from.
    /// </summary>
    public class StoragePathProvider : IStoragePathProvider
    {
        public string GetUserStoragePath()
        {
            return global::Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
        }

        public string GetLibraryPath()
        {
            return Application.Context.FilesDir.AbsolutePath;
        }

        public string GetCachePath()
        {
            return Application.Context.CacheDir.AbsolutePath;
        }
    }
}
