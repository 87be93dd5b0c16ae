using Xamarin.Forms;

namespace BrariTia.NdtAssistant.ImageViewer.Controls.ToolOverlays
{
    /// <summary>
    /// Spinner shown while an image loads.
    /// </summary>
    public class LoadingWindow : ToolWindow
    {
        public LoadingWindow()
        {
            Content = new ActivityIndicator { IsRunning = true, Color = Color.White };
        }
    }
}
