// Stand-in for Plugin.Iconize (Iconize, IIconModule, IIcon): written from the app's calls, not the real library.
using System.Collections.Generic;

namespace Plugin.Iconize
{
    /// <summary>
    /// One glyph of an icon font, named by its key (e.g. "mdi-home").
    /// </summary>
    public interface IIcon
    {
        char Character { get; }
    }

    /// <summary>
    /// An icon font: its font family and the glyphs it has by key.
    /// </summary>
    public interface IIconModule
    {
        string FontFamily { get; }

        IIcon? GetIcon(string key);
    }

    /// <summary>
    /// The registry of icon modules; the app registers its fonts once at start.
    /// </summary>
    public static class Iconize
    {
        private static readonly List<IIconModule> Modules = new List<IIconModule>();

        public static void With(IIconModule module)
        {
            Modules.Add(module);
        }

        /// <summary>
        /// Finds the module that has the icon of this key, or null.
        /// </summary>
        public static IIconModule? FindModuleOf(string key)
        {
            return Modules.Find(m => m.GetIcon(key) != null);
        }

        /// <summary>
        /// Finds the icon of this key in the registered modules, or null.
        /// </summary>
        public static IIcon? FindIconForKey(string key)
        {
            return FindModuleOf(key)?.GetIcon(key);
        }
    }
}
