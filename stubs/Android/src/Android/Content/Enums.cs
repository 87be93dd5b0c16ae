// Stand-in for the Android host: the Android.Content enums the app names (values as in the Android API).
using System;

namespace Android.Content
{
    public enum TrimMemory
    {
        RunningLow = 10,
        RunningCritical = 15,
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 128,
        ScreenLayout = 256,
        ScreenSize = 1024,
        SmallestScreenSize = 2048,
    }
}
