using System;
using System.Globalization;
using Xamarin.Forms;

namespace BrariTia.NdtAssistant.Foundation.UserInterface.Converters
{
    /// <summary>
    /// Only a boxed true selects TrueColor; false, null and non-bool values all give FalseColor.
    /// </summary>
    public class BoolToColorConverter : IValueConverter
    {
        public Color TrueColor { get; set; }

        public Color FalseColor { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is true ? TrueColor : FalseColor;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Binding is one-way only.
            throw new NotSupportedException();
        }
    }
}
