using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.PortableApp.Views.GeneralConversions
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConversionViewTemplate : ResourceDictionary
    {
        /// <summary>
        /// Builds the control template the conversion pages share.
        /// </summary>
        public ConversionViewTemplate()
        {
            InitializeComponent();
        }
    }
}
