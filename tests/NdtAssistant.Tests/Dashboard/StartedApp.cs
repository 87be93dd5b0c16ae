using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using BrariTia.NdtAssistant.PortableApp.Android;
using BrariTia.NdtAssistant.PortableApp.Views.Dashboard;
using Xamarin.Forms;
using static NdtAssistant.Tests.App.AppStartTests;

namespace NdtAssistant.Tests.Dashboard
{
    /// <summary>
    /// The app started from the launcher (or with the intent) on a data root, as the start program starts it; quitting it is
    /// the user leaving.
    /// </summary>
    internal sealed class StartedApp : IDisposable
    {
        public StartedApp(string dataRoot, Intent? intent = null)
        {
            Xamarin.Forms.Application.Current = null;
            ActivityThread.Start(dataRoot, new[] { typeof(BootsplashActivity), typeof(MainActivity) },
                intent ?? new Intent(Intent.ActionMain).AddCategory(Intent.CategoryLauncher));
            Run(() => { }, () => Xamarin.Forms.Application.Current?.MainPage is NavigationPage);
        }

        public INavigation Navigation => ((NavigationPage)Xamarin.Forms.Application.Current!.MainPage).Navigation;

        public DashboardView Dashboard => (DashboardView)((ContentPage)Navigation.NavigationStack[0]).Content;

        public Page Top => Navigation.NavigationStack.Last();

        /// <summary>
        /// Pushes a page with the step and waits for it, and for any page it pushes at once (the image viewer
        /// asks for a file).
        /// </summary>
        public void Open(Action step)
        {
            var depth = Navigation.NavigationStack.Count;
            Run(step, () => Navigation.NavigationStack.Count > depth);
            for (var count = 0; count != Navigation.NavigationStack.Count;)
            {
                count = Navigation.NavigationStack.Count;
                Run(() => { }, () => Navigation.NavigationStack.Count != count, 0.3);
            }
        }

        public void BackTo(int depth)
        {
            while (Navigation.NavigationStack.Count > depth)
            {
                var count = Navigation.NavigationStack.Count;
                Run(() => Navigation.PopAsync(), () => Navigation.NavigationStack.Count < count);
                if (Navigation.NavigationStack.Count == count)
                    throw new InvalidOperationException($"{Top.Title} did not go back");
            }
        }

        public static IEnumerable<Element> Tree(Element element) =>
            ((IElementController)element).LogicalChildren.SelectMany(child => new[] { child }.Concat(Tree(child)));

        public void Dispose() => ActivityThread.Quit();
    }
}
