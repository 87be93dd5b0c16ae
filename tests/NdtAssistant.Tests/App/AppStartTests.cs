using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BrariTia.NdtAssistant.Foundation.Multiplatform.DependencyInjection;
using BrariTia.NdtAssistant.Foundation.Multiplatform.FileSystem;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Xamarin.Forms;
using Xunit;

namespace NdtAssistant.Tests.App
{
    // Xamarin.Forms keeps the app and the platform in statics, so this runs alone.
    [CollectionDefinition(nameof(AppStartTests), DisableParallelization = true)]
    public class AppStartCollection
    {
    }

    /// <summary>
    /// Plays the platform module: the logger, storage in a temp folder and toasts; the tool page tests
    /// start the app with it. The walk through the whole menu is HelpTests'.
    /// </summary>
    [Collection(nameof(AppStartTests))]
    public class AppStartTests : Autofac.Module, IPlatformModule, IStoragePathProvider, IToastNotifier
    {
        private readonly string _folder = Directory.CreateTempSubdirectory("ndt-app-").FullName;

        /// <summary>
        /// Starts the app as the host does: this thread becomes the main thread, then the platform is set up.
        /// </summary>
        internal static INavigation StartApp()
        {
            global::Android.OS.Looper.PrepareMainLooper();
            Forms.Init(global::Android.App.Application.Context, null);
            var app = new BrariTia.NdtAssistant.PortableApp.Startup.App(() => new AppStartTests());
            Run(app.SendStart, () => app.MainPage != null);
            return ((NavigationPage)app.MainPage).Navigation;
        }

        /// <summary>
        /// Runs the app on a thread of its own, as a phone's main thread, so the looper and its
        /// synchronization context leave the test runner's thread alone.
        /// </summary>
        internal static Task OnMainThread(Action body)
        {
            var done = new TaskCompletionSource();
            new Thread(() =>
            {
                try
                {
                    body();
                    done.SetResult();
                }
                catch (Exception exception)
                {
                    done.SetException(exception);
                }
            }).Start();
            return done.Task;
        }

        /// <summary>
        /// Runs the action on the main thread, then what it queues there until the condition holds
        /// (at most 20 s unless told), then what that started for a moment longer (a page asking for a file, say).
        /// Not until idle: the test host keeps pool threads busy, which the looper counts as work.
        /// </summary>
        internal static void Run(Action action, Func<bool> until, double seconds = 20)
        {
            var looper = global::Android.OS.Looper.MainLooper;
            var time = Stopwatch.StartNew();
            looper.Post(action);
            do
            {
                looper.RunPending();
                Thread.Sleep(1);
            }
            while (!until() && time.Elapsed < TimeSpan.FromSeconds(seconds));

            looper.RunUntilIdle(TimeSpan.FromMilliseconds(50), TimeSpan.FromMilliseconds(100));
        }

        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterInstance(NullLogger.Instance).As<ILogger>();
            builder.RegisterInstance(this).As<IStoragePathProvider>().As<IToastNotifier>();
        }

        public string GetUserStoragePath() => Directory.CreateDirectory(Path.Combine(_folder, "storage")).FullName;

        public string GetLibraryPath() => _folder;

        public string GetCachePath() => Directory.CreateDirectory(Path.Combine(_folder, "cache")).FullName;

        public void Notify(string message, TimeSpan duration)
        {
        }
    }
}
