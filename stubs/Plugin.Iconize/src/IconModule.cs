// Stand-in for Plugin.Iconize (IconModule): written from the app's calls, not the real library.
using System.Collections.Generic;

namespace Plugin.Iconize
{
    /// <summary>
    /// An icon font given by its font family and a table of key to character.
    /// </summary>
    public class IconModule : IIconModule
    {
        private readonly Dictionary<string, IIcon> _icons = new Dictionary<string, IIcon>();

        public IconModule(string fontFamily, IEnumerable<KeyValuePair<string, char>> icons)
        {
            FontFamily = fontFamily;
            foreach (var icon in icons)
            {
                _icons[icon.Key] = new Icon(icon.Value);
            }
        }

        public string FontFamily { get; }

        public IIcon? GetIcon(string key)
        {
            return key != null && _icons.TryGetValue(key, out var icon) ? icon : null;
        }

        private sealed class Icon : IIcon
        {
            public Icon(char character)
            {
                Character = character;
            }

            public char Character { get; }
        }
    }
}
