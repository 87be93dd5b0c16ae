using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.PortableApp.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NamedValueListItemTemplate : ResourceDictionary
    {
        /// <summary>
        /// Builds the row and header templates declared in NamedValueListItemTemplate.xaml.
        /// </summary>
        public NamedValueListItemTemplate()
        {
            InitializeComponent();
        }
    }
}
