using System;
using System.Globalization;
using Xamarin.Forms;

namespace BrariTia.NdtAssistant.Foundation.UserInterface.Converters
{
    /// <summary>
    /// Shows a double as text and reads typed text back, with either ',' or '.' as the decimal
    /// separator. Text that is no number yet (empty, "-") leaves the bound value as it is.
    /// </summary>
    public class DoubleToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is double number ? number.ToString(culture) : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = (value as string)?.Replace(',', '.');
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
                return number;

            return Binding.DoNothing;
        }
    }
}
