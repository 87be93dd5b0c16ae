/*
 * Autofac module that shares one connection provider per container and resolves each
 * SQLiteAsyncConnection through its DBContext, so Connect must run first.
 */
using Autofac;
using SQLite;

namespace BrariTia.NdtAssistant.EntityAccess
{
    public class EntityAccessBootstrapper : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<NdtAssistantTableRegisty>().As<ITableRegistry>();
            builder.RegisterType<DatabaseConnectionProvider>().AsSelf().SingleInstance();
            builder.Register(c => c.Resolve<DatabaseConnectionProvider>().DBContext).As<SQLiteAsyncConnection>();
        }
    }
}
