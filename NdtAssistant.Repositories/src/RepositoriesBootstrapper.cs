/*
 * An Autofac module that registers the three repositories against their interfaces with the
 * default lifetime. DatabaseConnectionProvider, the constructor dependency they all need, is not
 * registered in this module.
 */
using Autofac;
using BrariTia.NdtAssistant.EntityAccess;
using BrariTia.NdtAssistant.FileBrowser.Contracts;
using BrariTia.NdtAssistant.ImageLibrary;
using BrariTia.NdtAssistant.Devices.Domain.Contract;

namespace NdtAssistant.Repositories;

public class RepositoriesBootstrapper : Autofac.Module
{
    protected override void Load(ContainerBuilder builder)
    {
        builder.RegisterType<DetectorArrayRepository>()
            .As<IDetectorArrayProvider>();

        builder.RegisterType<CachedThumbnailRepository>()
            .As<ICachedThumbnailRepository>();

        builder.RegisterType<LocalFilesRepository>()
            .As<ILocalFilesRepository>();
    }
}
