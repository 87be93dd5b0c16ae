using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.PortableApp.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TripleListItemTemplate : ResourceDictionary
    {
        /// <summary>
        /// Builds the row and header templates declared in TripleListItemTemplate.xaml.
        /// </summary>
        public TripleListItemTemplate()
        {
            InitializeComponent();
        }
    }
}
