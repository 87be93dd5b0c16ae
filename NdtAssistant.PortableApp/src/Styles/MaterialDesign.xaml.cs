using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.PortableApp.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MaterialDesign : ResourceDictionary
    {
        /// <summary>
        /// Builds the material configuration and font keys declared in MaterialDesign.xaml so
        /// App.xaml can merge them.
        /// </summary>
        public MaterialDesign()
        {
            InitializeComponent();
        }
    }
}
