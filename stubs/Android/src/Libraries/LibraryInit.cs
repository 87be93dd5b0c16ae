// Stand-in for the Android-only parts of the libraries the Android head initialises: their Init calls
// set nothing up here, since the stand-in screen draws no native views.
using Android.App;
using Android.Content;
using Android.OS;

namespace Xamarin.Forms.Material.Droid
{
    public static class FormsMaterial
    {
        public static void Init(Context context, Bundle bundle)
        {
        }
    }
}

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static void Init(Activity activity, Bundle bundle)
        {
        }
    }
}

namespace XF.Material.Droid
{
    public static class Material
    {
        public static void Init(Context context, Bundle bundle)
        {
        }
    }
}

namespace Plugin.InputKit.Platforms.Droid
{
    public static class Config
    {
        public static void Init(Context context, Bundle bundle)
        {
        }
    }
}

namespace FFImageLoading.Forms.Platform
{
    public static class CachedImageRenderer
    {
        public static void Init(bool? enableFastRenderer)
        {
        }

        public static void InitImageViewHandler()
        {
        }
    }
}

namespace FFImageLoading.Svg.Forms
{
    /// <summary>The SVG image view the head keeps from the linker; nothing here shows it.</summary>
    public class SvgCachedImage : Xamarin.Forms.Image
    {
    }
}

namespace Sharpnado.Presentation.Forms.Droid
{
    public static class SharpnadoInitializer
    {
        public static void Initialize(bool enableInternalLogger = false, bool enableInternalDebugLogger = false)
        {
        }
    }
}
