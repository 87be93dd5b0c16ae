// Stand-in for XF.Material (XF.Material.Forms.Material): written from the app's calls, not the real library.
using XF.Material.Forms.Resources;
using Xamarin.Forms;

namespace XF.Material.Forms
{
    /// <summary>
    /// Entry point the app calls once from its constructor.
    /// </summary>
    public static class Material
    {
        /// <summary>
        /// Takes the configuration the app found in its resources. The stand-in controls are core Forms
        /// views that need no renderers, fonts or colours set up, so there is nothing to do.
        /// </summary>
        public static void Init(Application app, MaterialConfiguration configuration)
        {
        }
    }
}
