/*
 * Code-behind for a XAML resource dictionary whose constructor loads its compiled XAML content.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.PortableApp.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ApplicationTheme : ResourceDictionary
    {
        public ApplicationTheme()
        {
            InitializeComponent();
        }
    }
}
