/*
 * Code-behind of a XAML resource dictionary; its constructor loads the resources compiled from the
 * matching XAML file.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.ImageViewer.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ToolWindowTemplate : ResourceDictionary
    {
        public ToolWindowTemplate()
        {
            InitializeComponent();
        }
    }
}
