using System;
using System.Globalization;
using Xamarin.Forms;

namespace BrariTia.NdtAssistant.Foundation.UserInterface.Converters
{
    /// <summary>
    /// True for a null or empty string; a parameter of false turns the answer round.
    /// </summary>
    public class IsNullOrEmptyToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var isNullOrEmpty = string.IsNullOrEmpty(value as string);
            return parameter is false ? !isNullOrEmpty : isNullOrEmpty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Binding is one-way only.
            throw new NotSupportedException();
        }
    }
}
