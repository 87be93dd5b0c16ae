/*
 * Registers nine standard classes with an Autofac container when the module loads, and each can be
 * resolved only by its concrete type.
 */
using Autofac;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Impl.Tables;

namespace BrariTia.NdtAssistant.ImageQualityStandards.Domain.Impl
{
    public class ImageQualityStandardsDomainBootstrapper : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // AsSelf exposes no interfaces. With no lifetime given, Autofac builds a fresh
            // instance on every resolve, and since each class rebuilds the same fixed data, every
            // instance holds identical values.
            builder.RegisterType<AstmE747Standard>().AsSelf();
            builder.RegisterType<Iso192321Standard>().AsSelf();
            builder.RegisterType<Iso192322Standard>().AsSelf();
            builder.RegisterType<Iso192325Standard>().AsSelf();
            builder.RegisterType<AstmE1742Standard>().AsSelf();
            builder.RegisterType<AstmE1025Standard>().AsSelf();
            builder.RegisterType<Api5LStandard>().AsSelf();
            builder.RegisterType<Iso108937Standard>().AsSelf();
            builder.RegisterType<Iso176362Standard>().AsSelf();
        }
    }
}
