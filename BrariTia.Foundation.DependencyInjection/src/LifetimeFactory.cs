/*
 * Each call begins a fresh child scope from the stored scope and hands it to a new Lifetime, which
 * then owns and disposes it; the tagged overload passes its tag on to BeginLifetimeScope.
 */
using Autofac;

namespace BrariTia.Foundation.DependencyInjection
{
    public class LifetimeFactory
    {
        private readonly ILifetimeScope _containerLifetimeScope;

        public LifetimeFactory(ILifetimeScope containerLifetimeScope)
        {
            _containerLifetimeScope = containerLifetimeScope;
        }

        public Lifetime<TInstance> BeginLifetime<TInstance>()
        {
            return new Lifetime<TInstance>(_containerLifetimeScope.BeginLifetimeScope());
        }

        public Lifetime<TInstance> BeginLifetime<TInstance>(object tag)
        {
            return new Lifetime<TInstance>(_containerLifetimeScope.BeginLifetimeScope(tag));
        }
    }
}
