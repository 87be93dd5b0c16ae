// Stand-in for Xamarin.Forms' Android platform: Forms.SetFlags and Forms.Init, which install what
// Xamarin.Forms needs from a platform (services, device info, system styles, the property store).
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        private static string[] _flags = new string[0];

        public static bool IsInitialized { get; private set; }

        public static void SetFlags(params string[] flags)
        {
            _flags = flags;
        }

        public static void Init(Context activity, Bundle bundle)
        {
            Device.SetFlags(new List<string>(_flags));
            Device.SetIdiom(TargetIdiom.Phone);
            Device.PlatformServices = new AndroidPlatformServices();
            Device.Info = new AndroidDeviceInfo();
            DependencyService.Register<ISystemResourcesProvider, ResourcesProvider>();
            DependencyService.Register<IDeserializer, Deserializer>();
            ConsoleScreen.Attach();
            IsInitialized = true;
        }
    }
}
