// Stand-in for the Android host: the part of Android that owns the app's folders, starts activities
// (explicit intents by type, implicit ones through the activities' intent filters) and runs their life
// cycle on the main looper. The start program (stubs/AndroidHost) calls Start and Back.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Android.Content;
using Android.OS;

namespace Android.App
{
    public static class ActivityThread
    {
        private static readonly List<Activity> BackStack = new List<Activity>();
        private static Type[] _activityTypes = Array.Empty<Type>();

        public static Java.IO.File FilesDir { get; private set; } = new Java.IO.File("files");

        public static Java.IO.File CacheDir { get; private set; } = new Java.IO.File("cache");

        public static Java.IO.File ExternalStorage { get; private set; } = new Java.IO.File("storage");

        /// <summary>True once the last activity finished: the app is gone.</summary>
        public static bool Finished => BackStack.Count == 0;

        public static Activity? Foreground => BackStack.LastOrDefault();

        /// <summary>
        /// Makes the app's folders under <paramref name="dataRoot"/> (files/, cache/, storage/), installs the
        /// main looper on the calling thread and starts the activity that <paramref name="intent"/> resolves to.
        /// </summary>
        public static void Start(string dataRoot, IEnumerable<Type> activityTypes, Intent intent)
        {
            FilesDir = new Java.IO.File(System.IO.Path.Combine(dataRoot, "files"));
            CacheDir = new Java.IO.File(System.IO.Path.Combine(dataRoot, "cache"));
            ExternalStorage = new Java.IO.File(System.IO.Path.Combine(dataRoot, "storage"));
            FilesDir.Mkdirs();
            CacheDir.Mkdirs();
            ExternalStorage.Mkdirs();
            _activityTypes = activityTypes.ToArray();
            Looper.PrepareMainLooper();
            StartActivity(intent);
        }

        public static void StartActivity(Intent intent)
        {
            var type = intent.Component ?? Resolve(intent)
                ?? throw new ActivityNotFoundException("No Activity found to handle " + intent.Action + " " + intent.Data + " " + intent.Type);
            Looper.MainLooper.Post(() => Launch(type, intent));
        }

        /// <summary>The back key goes to the activity in front.</summary>
        public static void Back() => Foreground?.OnBackPressed();

        /// <summary>The user leaves: every activity is paused, stopped and destroyed.</summary>
        public static void Quit()
        {
            for (var i = BackStack.Count - 1; i >= 0; i--)
            {
                var activity = BackStack[i];
                if (i == BackStack.Count - 1)
                {
                    activity.OnPause();
                }

                activity.OnStop();
                activity.OnDestroy();
            }

            BackStack.Clear();
        }

        internal static void Finish(Activity activity)
        {
            var index = BackStack.IndexOf(activity);
            if (index < 0)
            {
                return;
            }

            var wasForeground = index == BackStack.Count - 1;
            if (wasForeground)
            {
                activity.OnPause();
            }

            BackStack.RemoveAt(index);
            if (wasForeground && Foreground != null)
            {
                // The activity uncovered here gets OnStart and OnResume with no OnRestart first,
                // unlike Android, which calls onRestart before onStart when a stopped activity
                // comes back to the front.
                Foreground.OnStart();
                Foreground.OnResume();
            }

            activity.OnStop();
            activity.OnDestroy();
        }

        private static void Launch(Type type, Intent intent)
        {
            var previous = Foreground;
            previous?.OnPause();

            var activity = (Activity)Activator.CreateInstance(type)!;
            activity.Intent = intent;
            BackStack.Add(activity);
            activity.OnCreate(null);
            activity.OnStart();
            activity.OnResume();

            if (previous != null)
            {
                previous.OnStop();
                if (previous.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true)
                {
                    BackStack.Remove(previous);
                    previous.OnDestroy();
                }
            }
        }

        private static Type? Resolve(Intent intent)
        {
            if (intent.Action == Intent.ActionMain && intent.Categories.Contains(Intent.CategoryLauncher))
            {
                return _activityTypes.FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            }

            return _activityTypes.FirstOrDefault(t => t.GetCustomAttributes<IntentFilterAttribute>().Any(f => Matches(f, intent)));
        }

        private static bool Matches(IntentFilterAttribute filter, Intent intent)
        {
            // Only the filter's actions and its DEFAULT category are checked; categories the
            // intent adds, such as BROWSABLE, are ignored here, unlike Android, where every
            // category of the intent must appear in the filter.
            if (!filter.Actions.Contains(intent.Action) || filter.Categories?.Contains(Intent.CategoryDefault) != true)
            {
                return false;
            }

            var data = intent.Data;
            if (filter.DataScheme != null && filter.DataScheme != data?.Scheme)
            {
                return false;
            }

            if (filter.DataHost != null && !string.Equals(filter.DataHost, data?.Host, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            if ((filter.DataMimeType == null) != (intent.Type == null)
                || (filter.DataMimeType != null && !string.Equals(filter.DataMimeType, intent.Type, StringComparison.OrdinalIgnoreCase)))
            {
                return false;
            }

            return filter.DataPathPattern == null || (data?.Path != null && Regex.IsMatch(data.Path, GlobToRegex(filter.DataPathPattern)));
        }

        // Android's PATTERN_SIMPLE_GLOB: '.' is any character, '*' repeats the one before, '\' escapes.
        private static string GlobToRegex(string glob)
        {
            var regex = new System.Text.StringBuilder("^");
            for (var i = 0; i < glob.Length; i++)
            {
                var c = glob[i];
                if (c == '\\' && i + 1 < glob.Length)
                {
                    regex.Append(Regex.Escape(glob[++i].ToString()));
                }
                else
                {
                    regex.Append(c == '.' ? "." : c == '*' ? "*" : Regex.Escape(c.ToString()));
                }
            }

            return regex.Append('$').ToString();
        }
    }

}

namespace Android.Content
{
    public class ActivityNotFoundException : Exception
    {
        public ActivityNotFoundException(string message)
            : base(message)
        {
        }
    }
}
