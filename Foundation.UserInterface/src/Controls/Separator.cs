using Xamarin.Forms;

namespace BrariTia.NdtAssistant.Foundation.UserInterface.Controls
{
    /// <summary>
    /// A thin horizontal rule at the bottom of its grid cell; it takes no touches.
    /// </summary>
    public class Separator : BoxView
    {
        public Separator()
        {
            HeightRequest = 1;
            Color = Color.LightGray;
            VerticalOptions = LayoutOptions.End;
            InputTransparent = true;
        }
    }
}
