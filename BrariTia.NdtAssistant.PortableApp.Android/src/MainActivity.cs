/*
 * Hosts the Xamarin.Forms application and is started by BootsplashActivity. OnCreate sets the tab
 * and toolbar layouts and forces light mode before the base call, then initializes Forms and the
 * UI libraries, and finally loads App with a factory that creates the Android platform module.
 * When the system reports low or critical memory, it runs a full garbage collection that also
 * compacts the large object heap.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using FFImageLoading.Svg.Forms;
using AndroidX.AppCompat.App;
using FFImageLoading.Forms.Platform;
using Plugin.InputKit.Platforms.Droid;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Core;
using Xamarin.Forms.Material.Droid;
using Xamarin.Forms.Platform.Android;
using BrariTia.NdtAssistant.Foundation.Multiplatform.DependencyInjection;
using BrariTia.NdtAssistant.PortableApp.Startup;
using XF.Material.Droid;
using XF.Material.Forms.Resources;
using Sharpnado.Presentation.Forms.Droid;

namespace BrariTia.NdtAssistant.PortableApp.Android
{
    [Activity(
        Label = "NDT Toolbox",
        Theme = "@style/MainTheme",
        MainLauncher = false,
        ResizeableActivity = true,
        ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenLayout | ConfigChanges.ScreenSize | ConfigChanges.SmallestScreenSize)]
    public class MainActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            var ignore = new[]
            {
                typeof(SvgCachedImage),
                typeof(MaterialConfiguration),
            };

            // Forms reads these layout resources during base.OnCreate, so they must be assigned
            // before that call.
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;

            // Set before base.OnCreate so the light theme applies from the first layout, whatever
            // the system setting.
            AppCompatDelegate.DefaultNightMode = AppCompatDelegate.ModeNightNo;

            base.OnCreate(savedInstanceState);

            // Forms flags must be set before Forms.Init, or they have no effect.
            Forms.SetFlags("Markup_Experimental");
            Forms.Init(this, savedInstanceState);
            FormsMaterial.Init(this, savedInstanceState);
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            Material.Init(this, savedInstanceState);

            Config.Init(this, savedInstanceState);
            CachedImageRenderer.Init(true);
            CachedImageRenderer.InitImageViewHandler();
            SharpnadoInitializer.Initialize(false, false);

            // The platform module is passed as a factory delegate, not as a ready instance.
            LoadApplication(new App(() => new PlatformBootstrapper()));
        }

        public override void OnTrimMemory([GeneratedEnum] TrimMemory level)
        {
            base.OnTrimMemory(level);
            // Determine which lifecycle or system event was raised.
            switch (level)
            {
                // Both levels fall through to the same collection; every other level only runs the
                // base handling.
                case TrimMemory.RunningLow:
                case TrimMemory.RunningCritical:
                    // CompactOnce applies to the next blocking full collection and then resets.
                    // GC.Collect with no arguments is such a collection, so the compaction happens
                    // right here.
                    System.Runtime.GCSettings.LargeObjectHeapCompactionMode =
                        System.Runtime.GCLargeObjectHeapCompactionMode.CompactOnce;
                    GC.Collect();
                    break;
                default:
                    break;
            }
        }
    }
}
