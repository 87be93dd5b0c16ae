/*
 * Hosts an image display whose buffer layer is redrawn whenever the view model raises
 * ImageInvalidated. The first time the view gets a parent, it subscribes to that event and queues
 * a startup step on the main thread that runs the open-image command, unless
 * SuppressOpenFileDialog was called first. Dispose removes the subscription and disposes the
 * buffer layer.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using BrariTia.NdtAssistant.ImageViewer.Backend;
using BrariTia.NdtAssistant.Foundation.UserInterface.MarkupExtensions;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.ImageViewer.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public sealed partial class ImageDisplayView: ContentView, IHasToolbar, IDisposable
    {
        private readonly RenderLock _renderLock;
        private bool _initialized;
        /// <summary>
        /// An int so Interlocked can swap it: 0 means the startup open command may still run, 1
        /// means it already ran or was suppressed.
        /// </summary>
        private int _suppressOpenFileDialog;

        public ImageDisplayView(ImageDisplayViewModel viewModel, ResourceDictionary resources, RenderLock renderLock)
        {
            _renderLock = renderLock;
            ToolbarItems = new List<ToolbarItem>();
            // Assigned before InitializeToolbar, which binds the toolbar item to
            // ViewModel.OpenImageCommand.
            ViewModel = viewModel;
            InitializeComponent();
            InitializeToolbar(resources);
        }

        public ImageDisplayViewModel ViewModel { get; }
        
        public IList<ToolbarItem> ToolbarItems { get; }
        
        public RenderLock RenderLock => _renderLock;

        public void Dispose()
        {
            // Undoes the subscription made in OnParentSet so the view model no longer calls into
            // the disposed layer.
            ViewModel.ImageInvalidated -= InvalidateBuffer;
            _imageBufferLayer?.Dispose();
        }
        
        internal void SuppressOpenFileDialog()
        {
            Interlocked.Exchange(ref _suppressOpenFileDialog, 1);
        }

        internal async System.Threading.Tasks.Task OpenImage(string path)
        {
            await ViewModel.OpenImage(path);
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            // OnParentSet can fire more than once; the flag keeps the subscription and startup
            // step to a single run.
            if (!_initialized)
            {
                _initialized = true;
                ViewModel.ImageInvalidated += InvalidateBuffer;
                Dispatcher.BeginInvokeOnMainThread(() =>
                {
                    OnInitialized();
                });
            }
        }

        private void OnInitialized()
        {
            // Exchange stores 1 and returns the old value, so only a caller that sees 0 runs the
            // command, and only once.
            if (Interlocked.Exchange(ref _suppressOpenFileDialog, 1) == 0)
            {
                ViewModel.OpenImageCommand.Execute(null);
            }
        }

        private void InvalidateBuffer(object sender, EventArgs e)
        {
            _imageBufferLayer.InvalidateBuffer();
        }

        private void OnRepaintSuggested(object sender, EventArgs e)
        {
            _manipulationControl.SuggestRepainting();
        }

        private void InitializeToolbar(ResourceDictionary resources)
        {
            // If the key is missing, fontFamily stays null and the cast below yields a null
            // FontFamily.
            resources.TryGetValue("MaterialDesignIcons", out var fontFamily);
            
            ToolbarItems.Add(new Plugin.Iconize.IconToolbarItem
            {
                IconImageSource = new FontImageSource
                {
                    FontFamily = (string)fontFamily,
                    Glyph = FontIconGlyph.For("mdi-folder-open")
                },
                Command = ViewModel.OpenImageCommand
            });
        }
    }
}
