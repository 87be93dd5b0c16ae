/*
 * Tests user-interface building blocks. NamedValue.FromEnum must return a Material's members in
 * declaration order with localized names. A LifetimeAwarePage must wrap its view in a ContentPage
 * with one help item that pushes the page's help URI, and after EndLifetime it must dispose that
 * view and serve a new one. A NotificationCommand must raise CanExecuteChanged and report a new
 * CanExecute result when its owner's property changes.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BrariTia.Foundation.DependencyInjection;
using BrariTia.NdtAssistant.ComputedTomography.Domain.Contracts;
using BrariTia.NdtAssistant.Foundation;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using BrariTia.NdtAssistant.Foundation.UserInterface.Controls;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using NdtAssistant.Localization;
using NdtAssistant.Tests.App;
using Xamarin.Forms;
using Xunit;

namespace NdtAssistant.Tests.UserInterface
{
    // Sets the help button's navigation handler, which the app tests share, so it runs with them.
    [Collection(nameof(AppStartTests))]
    public class UserInterfaceTests
    {
        [Fact]
        public void FromEnumNamesMembersInDeclarationOrder()
        {
            var builder = new ContainerBuilder();
            builder.RegisterInstance(NullLogger.Instance).As<ILogger>();
            builder.RegisterModule<LocalizationBootstrapper>();
            var strings = builder.Build().Resolve<AppStrings>();

            var localized = NamedValue.FromEnum<Material>(strings).ToList();

            Assert.Equal(Enum.GetValues<Material>(), localized.Select(v => v.Value));
            // The first declared Material member is expected to read as this English text.
            Assert.Equal("Light metal", localized[0].Name);
        }

        /// <summary>
        /// Records disposal, so the test can see that ending the page's lifetime disposed this
        /// view.
        /// </summary>
        private sealed class ToolView : ContentView, IDisposable
        {
            public bool Disposed { get; private set; }

            public void Dispose() => Disposed = true;
        }

        /// <summary>
        /// Implements IOfferHelp, and the test expects the wrapping page to carry exactly one
        /// HelpToolbarItem that pushes HelpUri.
        /// </summary>
        private sealed class ToolPage : LifetimeAwarePage<ToolView>, IOfferHelp
        {
            public ToolPage(LifetimeFactory lifetimeFactory) : base("ToolPage", "Tool", lifetimeFactory)
            {
            }

            public string HelpUri => "local://Help.md";
        }

        /// <summary>
        /// Stores the last key pushed, so the test can read what the help item navigated to.
        /// PopAsync does nothing.
        /// </summary>
        private sealed class Navigation : INavigationHandler
        {
            public object? Pushed { get; private set; }

            public Task PushAsync(object key)
            {
                Pushed = key;
                return Task.CompletedTask;
            }

            public Task PopAsync() => Task.CompletedTask;
        }

        [Fact]
        public void LifetimeAwarePageWrapsItsViewUntilItsLifetimeEnds()
        {
            var builder = new ContainerBuilder();
            // Only ToolView is registered, so the page's view comes from this container through
            // the LifetimeFactory.
            builder.RegisterType<ToolView>();
            var page = new ToolPage(new LifetimeFactory(builder.Build()));
            var navigation = new Navigation();
            HelpToolbarItem.SetNavigationHandler(navigation);

            var first = (ContentPage)page.View;
            var view = (ToolView)first.Content;
            // Assert.Single fails unless there is exactly one toolbar item and returns it. IsType
            // checks its type, and running its command must push the help URI into the recording
            // handler.
            Assert.IsType<HelpToolbarItem>(Assert.Single(first.ToolbarItems)).Command.Execute(null);
            Assert.Equal("local://Help.md", navigation.Pushed);

            // After the lifetime ends, the old view must be disposed, and reading View again must
            // give a different Content instance.
            page.EndLifetime();

            Assert.True(view.Disposed);
            Assert.NotSame(view, ((ContentPage)page.View).Content);
        }

        /// <summary>
        /// Raises a property change on every set of Ready, even when the value is unchanged.
        /// </summary>
        private sealed class Owner : NotificationObject
        {
            private bool _ready;

            public bool Ready
            {
                get => _ready;
                set
                {
                    _ready = value;
                    OnPropertyChanged();
                }
            }
        }

        [Fact]
        public void NotificationCommandIsReevaluatedWhenItsOwnerChanges()
        {
            var owner = new Owner();
            // The command watches owner, and its CanExecute reads owner.Ready, so it is false
            // until Ready is set.
            var command = new NotificationCommand(owner, _ => { }, _ => owner.Ready);
            var raised = 0;
            command.CanExecuteChanged += (_, _) => raised++;
            Assert.False(command.CanExecute(null));

            owner.Ready = true;

            // One property change must raise CanExecuteChanged exactly once.
            Assert.Equal(1, raised);
            Assert.True(command.CanExecute(null));
        }
    }
}
