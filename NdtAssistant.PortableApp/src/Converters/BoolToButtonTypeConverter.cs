/*
 * A one-way binding converter that turns a boolean into a material button style. True gives
 * TrueValue, which is Contained unless set otherwise. Every other value, including false, null or
 * a non-bool, gives FalseValue, which is Outlined.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using XF.Material.Forms.UI;

namespace BrariTia.NdtAssistant.PortableApp.Converters
{
    public class BoolToButtonTypeConverter : IValueConverter
    {
        public MaterialButtonType TrueValue { get; set; } = MaterialButtonType.Contained;
        public MaterialButtonType FalseValue { get; set; } = MaterialButtonType.Outlined;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value switch
            {
                bool trueValue when trueValue => TrueValue,
                _ => FalseValue,
            };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back is unsupported, so this converter fits only one-way bindings.
            throw new NotSupportedException();
        }
    }
}
