/*
 * Displays one icon and chooses its kind from IconSource. Each of the three bindable properties
 * calls Update when it changes. Update rebuilds Content from all three current values, so changing
 * only Color or IconSize also replaces the child view. Non-font sources are resolved by
 * ImageSourceOf.
 */
using System;
using System.Reflection;
using Plugin.Iconize;
using Xamarin.Forms;

namespace BrariTia.NdtAssistant.Foundation.UserInterface.Controls
{
    /// <summary>
    /// Shows IconSource at IconSize: an "mdi-" key as a font icon in Color, anything else as an
    /// image address, where "resource://Name?assembly=Assembly" names an embedded resource.
    /// </summary>
    public class Icon : ContentView
    {
        public static readonly BindableProperty IconSourceProperty = BindableProperty.Create(
            nameof(IconSource), typeof(string), typeof(Icon), null, propertyChanged: Update);

        public static readonly BindableProperty IconSizeProperty = BindableProperty.Create(
            nameof(IconSize), typeof(double), typeof(Icon), 24d, propertyChanged: Update);

        public static readonly BindableProperty ColorProperty = BindableProperty.Create(
            nameof(Color), typeof(Color), typeof(Icon), Color.Default, propertyChanged: Update);

        public string? IconSource
        {
            get => (string?)GetValue(IconSourceProperty);
            set => SetValue(IconSourceProperty, value);
        }

        public double IconSize
        {
            get => (double)GetValue(IconSizeProperty);
            set => SetValue(IconSizeProperty, value);
        }

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        private static void Update(BindableObject bindable, object oldValue, object newValue)
        {
            var icon = (Icon)bindable;
            var source = icon.IconSource;
            if (string.IsNullOrEmpty(source))
            {
                // Clearing Content drops any icon shown for an earlier source.
                icon.Content = null;
            }
            else if (source!.StartsWith("mdi-", StringComparison.Ordinal))
            {
                icon.Content = new IconImage { Icon = source, IconSize = icon.IconSize, IconColor = icon.Color };
            }
            else
            {
                icon.Content = new Image
                {
                    Source = ImageSourceOf(source),
                    HeightRequest = icon.IconSize,
                    WidthRequest = icon.IconSize
                };
            }
        }

        private static ImageSource ImageSourceOf(string address)
        {
            const string scheme = "resource://";
            const string assemblyQuery = "?assembly=";
            var query = address.IndexOf(assemblyQuery, StringComparison.Ordinal);
            if (!address.StartsWith(scheme, StringComparison.Ordinal) || query < 0)
                return address;

            var resourceName = address.Substring(scheme.Length, query - scheme.Length);
            // If the assembly cannot be loaded, Assembly.Load throws, and the exception propagates
            // out of the property setter that triggered Update.
            var assembly = Assembly.Load(new AssemblyName(address.Substring(query + assemblyQuery.Length)));
            return ImageSource.FromResource(resourceName, assembly);
        }
    }
}
