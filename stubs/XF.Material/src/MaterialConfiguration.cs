// Stand-in for XF.Material (XF.Material.Forms.Resources.MaterialConfiguration): written from the app's calls, not the real library.
namespace XF.Material.Forms.Resources
{
    /// <summary>
    /// The resource an app declares under the key "Material.Configuration" and hands to
    /// <see cref="XF.Material.Forms.Material.Init"/>.
    /// </summary>
    public class MaterialConfiguration
    {
    }
}
