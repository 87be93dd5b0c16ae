/*
 * Autofac module that registers the file browser's page, view, view model, file tree, thumbnail
 * and file-picker services.
 */
using Autofac;
using BrariTia.NdtAssistant.FileBrowser.Contracts;
using BrariTia.NdtAssistant.FileBrowser.ThumbnailGeneration;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.ImageViewer.Backend.Contracts;

namespace BrariTia.NdtAssistant.FileBrowser.Startup
{
    public class FileBrowserBootstrapper : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // One page, so FileBrowserPathProvider watches the same page that navigation pushes.
            builder.RegisterType<FileBrowserPage>().As<IPage>().AsSelf().SingleInstance();
            builder.RegisterType<FileBrowserView>().AsSelf();
            builder.RegisterType<FileBrowserViewModel>().AsSelf();
            builder.RegisterType<ExternalStorageTreeFactory>().As<IFileSystemTreeFactory>().AsSelf();
            builder.RegisterType<LocalThumbnailFactory>().As<ILazyThumbnailFactory>().AsSelf();
            // Both thumbnail sources are exposed as IThumbnailSource. Autofac resolves a single
            // IThumbnailSource to the last registration, CachingThumbnailSource, which receives
            // DefaultThumbnailGenerator as its fallback through its AsSelf registration.
            builder.RegisterType<DefaultThumbnailGenerator>().As<IThumbnailSource>().AsSelf();
            builder.RegisterType<CachingThumbnailSource>().As<IThumbnailSource>().AsSelf();
            builder.RegisterType<FileBrowserPathProvider>().As<IFilePickerProvider>().AsSelf().SingleInstance();
            // Registered only as itself, because CachingThumbnailSource depends on the concrete
            // PngLoader.
            builder.RegisterType<PngLoader>().AsSelf();
        }
    }
}
