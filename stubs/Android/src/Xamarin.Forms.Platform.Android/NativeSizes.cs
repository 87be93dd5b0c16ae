// Stand-in for Xamarin.Forms' Android platform: the sizes Android's widgets would measure, estimated from
// text length and font size (in device-independent units), since no real widgets exist here.
using System;
using System.Reflection;

namespace Xamarin.Forms.Platform.Android
{
    internal static class NativeSizes
    {
        private const double TouchHeight = 48;

        public static SizeRequest Measure(VisualElement view, double widthConstraint, double heightConstraint)
        {
            var maxWidth = double.IsInfinity(widthConstraint) ? ConsoleScreen.Width : widthConstraint;
            var fontSize = view.GetType().GetProperty("FontSize", BindingFlags.Public | BindingFlags.Instance)?.GetValue(view) as double? ?? 14;
            Size size = view switch
            {
                Label label => Text(label.Text, fontSize, maxWidth, 0),
                Button button => Min(Text(button.Text, fontSize, maxWidth, 32), 88, TouchHeight),
                Entry entry => Min(Text(string.IsNullOrEmpty(entry.Text) ? entry.Placeholder : entry.Text, fontSize, maxWidth, 8), 48, TouchHeight),
                Picker picker => Min(Text(picker.SelectedItem?.ToString() ?? picker.Title, fontSize, maxWidth, 8), 48, TouchHeight),
                CheckBox => new Size(TouchHeight, TouchHeight),
                Slider => new Size(maxWidth, 32),
                ActivityIndicator => new Size(TouchHeight, TouchHeight),
                ListView or ItemsView or WebView => new Size(maxWidth, double.IsInfinity(heightConstraint) ? 300 : heightConstraint),
                Image or ImageButton => new Size(Math.Min(48, maxWidth), TouchHeight),
                _ => new Size(0, 0),
            };
            return new SizeRequest(size, size);
        }

        private static Size Text(string? text, double fontSize, double maxWidth, double padding)
        {
            var lines = (text ?? string.Empty).Split('\n');
            var charWidth = fontSize * 0.55;
            var lineHeight = fontSize * 1.2;
            double width = 0, height = 0;
            foreach (var line in lines)
            {
                var lineWidth = line.Length * charWidth + padding;
                var wrapped = Math.Max(1, Math.Ceiling(lineWidth / maxWidth));
                width = Math.Max(width, Math.Min(lineWidth, maxWidth));
                height += wrapped * lineHeight;
            }

            return new Size(width, height + padding);
        }

        private static Size Min(Size size, double minWidth, double minHeight)
            => new Size(Math.Max(size.Width, minWidth), Math.Max(size.Height, minHeight));
    }
}
