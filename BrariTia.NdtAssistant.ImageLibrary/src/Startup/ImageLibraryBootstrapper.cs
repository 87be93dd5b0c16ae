/*
 * Autofac module registering LocalFileManager as its own concrete type for resolution.
 */
using Autofac;

namespace BrariTia.NdtAssistant.ImageLibrary.Startup {
    public class ImageLibraryBootstrapper : Module {
        protected override void Load(ContainerBuilder builder) {
            builder.RegisterType<LocalFileManager>().AsSelf();
        }
    }
}
