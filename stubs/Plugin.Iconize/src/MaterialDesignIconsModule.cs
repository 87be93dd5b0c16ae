// Stand-in for Plugin.Iconize.Fonts.MaterialDesignIcons (MaterialDesignIconsModule): written from the app's calls,
// not the real library. Only the icons the app names are listed; the characters are those of the Material Design
// Icons font (version 4 code points, as in iconize-materialdesignicons.ttf).
using System.Collections.Generic;

namespace Plugin.Iconize.Fonts
{
    /// <summary>
    /// A key not in this table is not found here, while the real module, which holds the whole
    /// font's table, would give its glyph.
    /// </summary>
    public class MaterialDesignIconsModule : IconModule
    {
        public MaterialDesignIconsModule()
            : base("iconize-materialdesignicons.ttf#Material-Design-Icons", Icons)
        {
        }

        private static readonly Dictionary<string, char> Icons = new Dictionary<string, char>
        {
            ["mdi-airplane"] = '\uf01d',
            ["mdi-alert"] = '\uf026',
            ["mdi-arrow-expand-all"] = '\uf04c',
            ["mdi-arrow-up"] = '\uf05d',
            ["mdi-blur"] = '\uf0b5',
            ["mdi-book-open"] = '\uf0bd',
            ["mdi-book-open-variant"] = '\uf0be',
            ["mdi-calculator"] = '\uf0ec',
            ["mdi-chart-donut"] = '\uf7ae',
            ["mdi-chart-histogram"] = '\uf129',
            ["mdi-contrast-box"] = '\uf196',
            ["mdi-drag-horizontal"] = '\uf1dc',
            ["mdi-file"] = '\uf214',
            ["mdi-file-image"] = '\uf21f',
            ["mdi-folder"] = '\uf24b',
            ["mdi-folder-open"] = '\uf76f',
            ["mdi-format-line-weight"] = '\uf5c9',
            ["mdi-format-list-checks"] = '\uf755',
            ["mdi-gradient"] = '\uf69f',
            ["mdi-help-circle-outline"] = '\uf625',
            ["mdi-home"] = '\uf2dc',
            ["mdi-image"] = '\uf2e9',
            ["mdi-image-filter-black-white"] = '\uf2f0',
            ["mdi-information-outline"] = '\uf2fd',
            ["mdi-math-compass"] = '\uf358',
            ["mdi-minus-circle"] = '\uf376',
            ["mdi-plus-circle"] = '\uf417',
            ["mdi-radioactive"] = '\uf43c',
            ["mdi-ruler"] = '\uf46d',
            ["mdi-swap-horizontal"] = '\uf4e1',
            ["mdi-timer"] = '\uf51b',
            ["mdi-weight"] = '\uf5a1',
        };
    }
}
