// Stand-in for XF.Material (XF.Material.Forms.UI.MaterialCard): written from the app's calls, not the real library.
using Xamarin.Forms;

namespace XF.Material.Forms.UI
{
    /// <summary>
    /// A card: a frame around one child view.
    /// </summary>
    public class MaterialCard : Frame
    {
    }
}
