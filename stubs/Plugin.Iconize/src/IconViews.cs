// Stand-in for Plugin.Iconize (IconNavigationPage, IconImage, IconButton, IconToolbarItem): written from the app's
// calls, not the real library.
using Xamarin.Forms;

namespace Plugin.Iconize
{
    /// <summary>
    /// The app's navigation page (the real one lets toolbar items show font icons).
    /// </summary>
    public class IconNavigationPage : NavigationPage
    {
        public IconNavigationPage(Page root)
            : base(root)
        {
        }
    }

    /// <summary>
    /// A button whose text is an icon key such as "mdi-home".
    /// </summary>
    public class IconButton : Button
    {
    }

    /// <summary>
    /// A toolbar item showing an icon.
    /// </summary>
    public class IconToolbarItem : ToolbarItem
    {
    }

    /// <summary>
    /// An image drawing the glyph of <see cref="Icon"/> in <see cref="IconColor"/> at <see cref="IconSize"/>.
    /// </summary>
    public class IconImage : Image
    {
        public static readonly BindableProperty IconProperty = BindableProperty.Create(
            nameof(Icon), typeof(string), typeof(IconImage), null, propertyChanged: UpdateSource);

        public static readonly BindableProperty IconColorProperty = BindableProperty.Create(
            nameof(IconColor), typeof(Color), typeof(IconImage), Color.Default, propertyChanged: UpdateSource);

        public static readonly BindableProperty IconSizeProperty = BindableProperty.Create(
            nameof(IconSize), typeof(double), typeof(IconImage), 0d, propertyChanged: UpdateSource);

        public string? Icon
        {
            get => (string?)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        public Color IconColor
        {
            get => (Color)GetValue(IconColorProperty);
            set => SetValue(IconColorProperty, value);
        }

        public double IconSize
        {
            get => (double)GetValue(IconSizeProperty);
            set => SetValue(IconSizeProperty, value);
        }

        private static void UpdateSource(BindableObject bindable, object oldValue, object newValue)
        {
            var image = (IconImage)bindable;
            var key = image.Icon ?? string.Empty;
            var module = Iconize.FindModuleOf(key);
            if (module == null)
            {
                image.Source = null;
                return;
            }

            var source = new FontImageSource
            {
                Glyph = module.GetIcon(key)!.Character.ToString(),
                FontFamily = module.FontFamily,
                Color = image.IconColor
            };
            if (image.IconSize > 0)
            {
                source.Size = image.IconSize;
            }

            image.Source = source;
        }
    }
}
