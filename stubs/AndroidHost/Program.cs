// Stand-in for Android itself: makes the app's folders under the data root ($NDT_HOST_DATA, default
// ./hostdata: files/, cache/, storage/), starts the launcher activity (or, given a file path, hands the file
// to the app as another app sharing it would: ACTION_VIEW with a content:// address and its MIME type),
// then reads commands for the stand-in screen from standard input until `quit` or the end of input.
// An unhandled exception ends the run with its stack trace and exit code 1, as a crash would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Platform.Android;

namespace AndroidHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            AppDomain.CurrentDomain.UnhandledException += (sender, e) => Crash(e.ExceptionObject);
            try
            {
                var dataRoot = System.Environment.GetEnvironmentVariable("NDT_HOST_DATA") ?? "hostdata";
                var activities = FindActivities();
                var intent = args.Length == 0
                    ? new Intent(Intent.ActionMain).AddCategory(Intent.CategoryLauncher)
                    : new Intent(Intent.ActionView).SetDataAndType(ContentResolver.ShareFile(args[0]), MimeType(args[0]));

                ActivityThread.Start(dataRoot, activities, intent);
                ConsoleScreen.Refresh();
                string? line;
                while ((line = Console.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (line.Length == 0)
                    {
                        continue;
                    }

                    if (Console.IsInputRedirected)
                    {
                        Console.WriteLine("> " + line);
                    }

                    if (line == "quit")
                    {
                        break;
                    }

                    string? error = null;
                    if (line == "back")
                    {
                        ActivityThread.Back();
                    }
                    else
                    {
                        error = ConsoleScreen.Execute(line);
                    }

                    if (error != null)
                    {
                        Console.WriteLine("!! " + error);
                    }

                    Looper.MainLooper.RunPending();
                    if (ActivityThread.Finished)
                    {
                        break;
                    }

                    ConsoleScreen.Refresh();
                }

                ActivityThread.Quit();
                Looper.MainLooper.RunUntilIdle(TimeSpan.FromMilliseconds(150), TimeSpan.FromSeconds(20));
                Console.WriteLine("(the app has closed)");
                return 0;
            }
            catch (Exception e)
            {
                Crash(e);
                return 1;
            }
        }

        private static void Crash(object exception)
        {
            Console.Out.Flush();
            Console.Error.WriteLine("FATAL EXCEPTION: " + exception);
            System.Environment.Exit(1);
        }

        // As Android reads the installed app's manifest: the activities of the assemblies beside the host
        // that are built against the Android API.
        private static List<Type> FindActivities()
        {
            var activities = new List<Type>();
            foreach (var file in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
            {
                Assembly assembly;
                try
                {
                    assembly = Assembly.LoadFrom(file);
                }
                catch (BadImageFormatException)
                {
                    continue;
                }

                if (assembly.GetReferencedAssemblies().All(a => a.Name != typeof(Activity).Assembly.GetName().Name))
                {
                    continue;
                }

                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.OfType<Type>().ToArray();
                }

                activities.AddRange(types.Where(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>() != null));
            }

            return activities;
        }

        private static string MimeType(string path) => Path.GetExtension(path).ToLowerInvariant() switch
        {
            ".tif" or ".tiff" => "image/tiff",
            ".dcm" => "application/dicom",
            _ => "application/octet-stream",
        };
    }
}
