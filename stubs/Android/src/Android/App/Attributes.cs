// Stand-in for the Android host: the attributes from which Xamarin.Android writes the manifest's
// activities and intent filters. The host reads them as Android reads the manifest.
using System;
using Android.Content.PM;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public string? Label { get; set; }

        public string? Theme { get; set; }

        public bool MainLauncher { get; set; }

        public bool ResizeableActivity { get; set; }

        public ConfigChanges ConfigurationChanges { get; set; }

        public bool NoHistory { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }

        public string[]? Categories { get; set; }

        public string? DataScheme { get; set; }

        public string? DataHost { get; set; }

        public string? DataMimeType { get; set; }

        public string? DataPathPattern { get; set; }

        public bool AutoVerify { get; set; }
    }
}
