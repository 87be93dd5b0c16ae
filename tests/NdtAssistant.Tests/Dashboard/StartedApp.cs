using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using BrariTia.NdtAssistant.PortableApp.Android;
using BrariTia.NdtAssistant.PortableApp.Views.Dashboard;
using Xamarin.Forms;

namespace NdtAssistant.Tests.Dashboard
{
    /// <summary>
    /// The app started from the launcher on a data root, as the start program starts it; quitting it is
    /// the user leaving.
    /// </summary>
    internal sealed class StartedApp : IDisposable
    {
        public StartedApp(string dataRoot)
        {
            Xamarin.Forms.Application.Current = null;
            ActivityThread.Start(dataRoot, "app", new[] { typeof(BootsplashActivity), typeof(MainActivity) },
                new Intent(Intent.ActionMain).AddCategory(Intent.CategoryLauncher));
            Do(() => { }, () => Xamarin.Forms.Application.Current?.MainPage is NavigationPage);
        }

        public INavigation Navigation => ((NavigationPage)Xamarin.Forms.Application.Current!.MainPage).Navigation;

        public DashboardView Dashboard => (DashboardView)((ContentPage)Navigation.NavigationStack[0]).Content;

        public Page Top => Navigation.NavigationStack.Last();

        /// <summary>
        /// Runs the step on the main thread, then what it queues there, until the condition holds (at most
        /// 20 s); the condition, not idleness, because other tests keep pool threads busy.
        /// </summary>
        public static void Do(Action step, Func<bool> until, double seconds = 20)
        {
            var time = Stopwatch.StartNew();
            Looper.MainLooper.Post(step);
            do
            {
                Looper.MainLooper.RunPending();
                Thread.Sleep(1);
            }
            while (!until() && time.Elapsed < TimeSpan.FromSeconds(seconds));
        }

        /// <summary>
        /// Pushes a page with the step and waits for it, and for any page it pushes at once (the image viewer
        /// asks for a file).
        /// </summary>
        public void Open(Action step)
        {
            var depth = Navigation.NavigationStack.Count;
            Do(step, () => Navigation.NavigationStack.Count > depth);
            for (var count = 0; count != Navigation.NavigationStack.Count;)
            {
                count = Navigation.NavigationStack.Count;
                Do(() => { }, () => Navigation.NavigationStack.Count != count, 0.3);
            }
        }

        public void BackTo(int depth)
        {
            while (Navigation.NavigationStack.Count > depth)
            {
                var count = Navigation.NavigationStack.Count;
                Do(() => Navigation.PopAsync(), () => Navigation.NavigationStack.Count < count);
                if (Navigation.NavigationStack.Count == count)
                    throw new InvalidOperationException($"{Top.Title} did not go back");
            }
        }

        public static IEnumerable<Element> Tree(Element element) =>
            ((IElementController)element).LogicalChildren.SelectMany(child => new[] { child }.Concat(Tree(child)));

        public void Dispose() => ActivityThread.Quit();
    }
}
