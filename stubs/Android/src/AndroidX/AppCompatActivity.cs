// Stand-in for the Android host: androidx.appcompat.app (AppCompatActivity, AppCompatDelegate).
using Android.App;

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : Activity
    {
    }

    public static class AppCompatDelegate
    {
        public const int ModeNightFollowSystem = -1;
        public const int ModeNightNo = 1;

        /// <summary>
        /// Only stored here; AndroidX also applies it to open activities.
        /// </summary>
        public static int DefaultNightMode { get; set; } = ModeNightFollowSystem;
    }
}
