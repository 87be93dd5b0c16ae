using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.PortableApp.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuItemTemplate : ResourceDictionary
    {
        /// <summary>
        /// Builds the menu row template declared in MenuItemTemplate.xaml.
        /// </summary>
        public MenuItemTemplate()
        {
            InitializeComponent();
        }
    }
}
