using Autofac;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.ImageViewer.Backend;
using BrariTia.NdtAssistant.ImageViewer.Backend.ColorMapping;
using BrariTia.NdtAssistant.ImageViewer.Backend.Contracts;
using BrariTia.NdtAssistant.ImageViewer.Backend.ImageLoading;
using BrariTia.NdtAssistant.ImageViewer.Controls.ToolOverlays;
using BrariTia.NdtAssistant.ImageViewer.Views;
using ObriTia.ImageHandling.Dicom;
using ObriTia.ImageHandling.ImageLoading;
using ObriTia.ImageHandling.ImageRendering;
using ObriTia.ImageHandling.Tiff;

namespace BrariTia.NdtAssistant.ImageViewer.Startup
{
    public class ImageViewerBootstrapper : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // One page: the file-open handler resolves it and then pushes it by its key, so both
            // must be the same instance.
            builder.RegisterType<ImageDisplayPage>().AsSelf().As<IPage>().SingleInstance();
            builder.RegisterType<ImageDisplayView>().AsSelf();
            builder.RegisterType<ImageDisplayViewModel>().AsSelf();
            builder.RegisterType<ToolWidgetSwitcher>().AsSelf();
            builder.RegisterType<HistogramWindow>().As<ToolWindow>();
            builder.RegisterType<ColormapWindow>().As<ToolWindow>();

            builder.RegisterType<ColorMapperListFactory>().AsSelf();
            // The grayscale mapper is also the one thumbnails are drawn with.
            builder.RegisterType<GrayscaleColorMapper>().AsSelf().As<IColorMapper>();
            builder.RegisterType<ViridisColorMapper>().AsSelf();
            builder.RegisterType<InfernoColorMapper>().AsSelf();
            builder.RegisterType<TurboColorMapper>().AsSelf();
            builder.RegisterType<Grayscale16To32Bit>().AsSelf();

            // The facade and the view's image layer take turns on the same lock.
            builder.RegisterType<RenderLock>().AsSelf().SingleInstance();
            builder.RegisterType<ImageViewFacade>().As<IImageViewFacade>();

            // The formats are registered for the selector only, which is the image factory the
            // facade and the thumbnails read with.
            builder.RegisterType<MonochromeTiff16ImageLoader>().AsSelf();
            builder.RegisterType<DicomImageLoader>().AsSelf();
            builder.RegisterType<GrayscaleTiffFactory>().AsSelf();
            builder.RegisterType<DicomFactory>().AsSelf();
            builder.Register(c => new ImageFactorySelector(new IImageFactory[]
                {
                    c.Resolve<GrayscaleTiffFactory>(),
                    c.Resolve<DicomFactory>()
                }))
                .As<IImageFactorySelector>().As<IImageFactory>();
        }
    }
}
