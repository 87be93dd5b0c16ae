/*
 * Registers the document renderers, the resolver and the browser with an Autofac container, which
 * then builds them and supplies their dependencies.
 */
using Autofac;
using BrariTia.Foundation.DocumentBrowser;
using BrariTia.Foundation.DocumentBrowser.Xamarin;
using BrariTia.Foundation.DocumentBrowser.Xamarin.RenderStrategies;
using BrariTia.Foundation.DocumentBrowser.Contracts;

namespace BrariTia.NdtAssistant.Wiki
{
    // Klasse für die Dependency Injection
    // (zum zentralen Erstellen von Objekten und Übergeben von Abhängigkeiten)
    public class NdtWikiBootstrapper : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Each renderer is registered both as plain IRenderStrategy, so a collection of that
            // interface yields all five, and as its document-typed interface for a direct lookup.
            // A new renderer is created on each resolve.
            builder.RegisterType<BlankRenderer>().As<IRenderStrategy>().As<IRenderStrategy<BlankDocument>>();
            builder.RegisterType<ExternalWebRenderer>().As<IRenderStrategy>().As<IRenderStrategy<ExternalWebDocument>>();
            builder.RegisterType<InternalWebRenderer>().As<IRenderStrategy>().As<IRenderStrategy<InternalWebDocument>>();
            builder.RegisterType<MarkdownRenderer>().As<IRenderStrategy>().As<IRenderStrategy<MarkdownDocument>>();
            builder.RegisterType<TableRenderer>().As<IRenderStrategy>().As<IRenderStrategy<TableDocument>>();
            // Shared once per lifetime scope, as is the browser below, while the resolver is
            // created anew on each resolve.
            builder.RegisterType<DocumentRenderer>().AsSelf().InstancePerLifetimeScope();

            builder.RegisterType<ContentResolver>().As<IContentResolver>();
            builder.RegisterType<BrariTia.Foundation.DocumentBrowser.DocumentBrowser>().AsSelf().InstancePerLifetimeScope();

        }
    }
}
