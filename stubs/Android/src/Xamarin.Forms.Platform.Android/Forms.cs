// Stand-in for Xamarin.Forms' Android platform: Forms.SetFlags and Forms.Init, which install what
// Xamarin.Forms needs from a platform (services, device info, system styles, the property store) and
// registers the exported effects of the app's assemblies.
using System;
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
            // No renderers to register here: this registers the effects the app's assemblies export.
            Registrar.RegisterAll(Array.Empty<Type>());
            ConsoleScreen.Attach();
        }
    }
}
