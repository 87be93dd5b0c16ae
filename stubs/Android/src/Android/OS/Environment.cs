// Stand-in for the Android host: android.os.Environment (the shared external storage is <data root>/storage).
namespace Android.OS
{
    public static class Environment
    {
        public static Java.IO.File ExternalStorageDirectory => App.ActivityThread.ExternalStorage;
    }
}
