using BrariTia.Foundation.DependencyInjection;
using Xamarin.Forms;

namespace BrariTia.NdtAssistant.Foundation.UserInterface.Navigation
{
    /// <summary>
    /// Resolves its view in a lifetime of its own when View is first read and keeps that page
    /// until EndLifetime, which disposes the view and its scope; the next read builds a new one.
    /// </summary>
    public abstract class LifetimeAwarePage<TView> : IPage, ILifetimeAwarePage where TView : VisualElement
    {
        private readonly LifetimeFactory _lifetimeFactory;
        private Lifetime<TView>? _lifetime;
        private Page? _view;

        protected LifetimeAwarePage(object key, string title, LifetimeFactory lifetimeFactory)
        {
            Key = key;
            Title = title;
            _lifetimeFactory = lifetimeFactory;
        }

        public object Key { get; }

        public string Title { get; }

        public Page View
        {
            get
            {
                if (_view == null)
                {
                    _lifetime = _lifetimeFactory.BeginLifetime<TView>();
                    _view = PageBuilder.Build(this, _lifetime.GetInstance());
                }

                return _view;
            }
        }

        public void EndLifetime()
        {
            _lifetime?.Dispose();
            _lifetime = null;
            _view = null;
        }
    }
}
