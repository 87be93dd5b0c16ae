// Stand-in for XF.Material (XF.Material.Forms.UI.MaterialButton and MaterialButtonType): written from the app's calls, not the real library.
using System;
using Xamarin.Forms;

namespace XF.Material.Forms.UI
{
    /// <summary>
    /// How a <see cref="MaterialButton"/> is drawn. XAML may name it or give its number (ButtonType="4").
    /// </summary>
    [TypeConverter(typeof(MaterialButtonTypeConverter))]
    public enum MaterialButtonType
    {
        Elevated,
        Flat,
        Outlined,
        Text,
        Contained
    }

    public class MaterialButtonTypeConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
        {
            return Enum.Parse(typeof(MaterialButtonType), value);
        }
    }

    /// <summary>
    /// A button with a material look: <see cref="ButtonType"/> picks the look, <see cref="AllCaps"/>
    /// says whether the text is shown in capitals.
    /// </summary>
    public class MaterialButton : Button
    {
        public static readonly BindableProperty ButtonTypeProperty = BindableProperty.Create(
            nameof(ButtonType), typeof(MaterialButtonType), typeof(MaterialButton), MaterialButtonType.Elevated);

        public static readonly BindableProperty AllCapsProperty = BindableProperty.Create(
            nameof(AllCaps), typeof(bool), typeof(MaterialButton), true);

        public MaterialButtonType ButtonType
        {
            get => (MaterialButtonType)GetValue(ButtonTypeProperty);
            set => SetValue(ButtonTypeProperty, value);
        }

        public bool AllCaps
        {
            get => (bool)GetValue(AllCapsProperty);
            set => SetValue(AllCapsProperty, value);
        }
    }
}
