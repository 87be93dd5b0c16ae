/*
 * An Autofac module that supplies the Android implementations of platform services: a logger
 * writing to the Android log, the storage path provider, a cache garbage collector and a toast
 * notifier.
 */
using Autofac;
using Microsoft.Extensions.Logging;
using Serilog;
using Serilog.Core;
using Serilog.Extensions.Logging;
using BrariTia.NdtAssistant.Foundation.Multiplatform.DependencyInjection;
using BrariTia.NdtAssistant.Foundation.Multiplatform.FileSystem;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using BrariTia.NdtAssistant.PortableApp.Android.PlatformImplementations;

namespace BrariTia.NdtAssistant.PortableApp.Android
{
    public class PlatformBootstrapper : Module, IPlatformModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            // One Serilog logger and factory are built per Load. Every log event carries the
            // source context NdtToolbox.
            Logger log = new LoggerConfiguration()
                .WriteTo.AndroidLog()
                .Enrich.WithProperty("SourceContext", "NdtToolbox")
                .CreateLogger();
            SerilogLoggerFactory loggerFactory = new SerilogLoggerFactory(log);
            // The lambda runs on each resolve, so every resolve gets a new ILogger with the
            // category Application, all from the one shared factory.
            builder
                .Register(c => loggerFactory.CreateLogger("Application"))
                .As<Microsoft.Extensions.Logging.ILogger>();

            builder
                .RegisterType<StoragePathProvider>()
                .As<IStoragePathProvider>();
            // AutoActivate creates an instance as soon as the container is built, even though no
            // service type is exposed for anyone to resolve.
            builder
                .RegisterType<CacheGarbageCollector>()
                .AutoActivate();

            builder
                .RegisterType<ToastNotifier>()
                .As<IToastNotifier>();
        }
    }
}
