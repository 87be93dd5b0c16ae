/*
 * Wraps one Autofac child scope, resolving a TInstance from it on demand and caching that object;
 * Dispose releases the cached instance and then the scope, after which GetInstance is rejected
 * through an ObjectDisposedException assertion.
 */
using Autofac;
using System;
using BrariTia.NdtAssistant.Foundation;

namespace BrariTia.Foundation.DependencyInjection
{
    public class Lifetime<TInstance> : IDisposable
    {
        private readonly ILifetimeScope _lifetimeScope;

        private TInstance _instance;
        private bool _disposed;

        public Lifetime(ILifetimeScope autofacLifetimeScope)
        {
            _lifetimeScope = autofacLifetimeScope;
            _instance = default(TInstance);
        }

        public TInstance GetInstance()
        {
            Verify.Assert<ObjectDisposedException>(!_disposed, "Lifetime has been disposed.");

            // Only the first call resolves; later calls return the cached object.
            if (_instance == null)
                _instance = _lifetimeScope.Resolve<TInstance>();

            return _instance;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The flag is set before anything is disposed, so GetInstance is refused from here
                // on even if a disposal below throws.
                _disposed = true;

                if (_instance is IDisposable disposable)
                    disposable.Dispose();

                _instance = default(TInstance);

                // The scope goes last, after the instance it produced; this Lifetime owns it.
                _lifetimeScope.Dispose();
            }
        }
    }
}
