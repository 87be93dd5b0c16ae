using BrariTia.NdtAssistant.ImageViewer.Views;
using Xamarin.Forms;

namespace BrariTia.NdtAssistant.ImageViewer.Controls.ToolOverlays
{
    /// <summary>
    /// Panel laid over the image; its look comes from the ToolWindowTemplate style. Tool windows
    /// bind to the view model they are given through <see cref="ViewModel"/>.
    /// </summary>
    public class ToolWindow : ContentView
    {
        public static readonly BindableProperty ViewModelProperty = BindableProperty.Create(nameof(ViewModel),
            typeof(ImageDisplayViewModel), typeof(ToolWindow), null,
            propertyChanged: (b, ov, nv) => ((ToolWindow)b).OnViewModelChanged((ImageDisplayViewModel?)ov, (ImageDisplayViewModel?)nv));

        public ImageDisplayViewModel? ViewModel
        {
            get => (ImageDisplayViewModel?)GetValue(ViewModelProperty);
            set => SetValue(ViewModelProperty, value);
        }

        protected virtual void OnViewModelChanged(ImageDisplayViewModel? oldValue, ImageDisplayViewModel? newValue)
        {
        }
    }
}
