using System;
using Xamarin.Forms;

namespace BrariTia.NdtAssistant.Foundation.UserInterface.Navigation
{
    /// <summary>
    /// Builds its view through the factory when View is first read and keeps it from then on.
    /// </summary>
    public class LazyPage<TView> : IPage where TView : VisualElement
    {
        private readonly Func<TView> _viewFactory;
        private Page? _view;

        public LazyPage(object id, string title, Func<TView> viewFactory)
        {
            Key = id;
            Title = title;
            _viewFactory = viewFactory;
        }

        public object Key { get; }

        public string Title { get; }

        public Page View => _view ??= PageBuilder.Build(this, _viewFactory());
    }
}
