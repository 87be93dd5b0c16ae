/*
 * Tool overlay window whose content is defined in XAML, compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.ImageViewer.Controls.ToolOverlays
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ColormapWindow : ToolWindow
    {
        public ColormapWindow()
        {
            // Builds the XAML-defined children, so it must run before they are used.
            InitializeComponent();
        }
    }
}
