/*
 * Serves as the launcher activity with the splash theme. When opened by a VIEW intent that carries
 * a MIME type, it copies the content behind the intent's URI into a "content" folder under the app
 * cache, gives the copy a random name and an extension detected from the bytes, and hands that
 * path to FileOpenHandler.Current. Each time it resumes, it starts MainActivity. Because OnCreate
 * runs before OnResume, any file request is registered before MainActivity is launched.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using AndroidX.AppCompat.App;
using BrariTia.NdtAssistant.PortableApp.Android.PlatformImplementations;
using BrariTia.NdtAssistant.PortableApp.FileHandling;
using BrariTia.NdtAssistant.PortableApp.Startup;

namespace BrariTia.NdtAssistant.PortableApp.Android
{
    [Activity(
        Label = "NDT Toolbox",
        Theme = "@style/BootsplashTheme",
        MainLauncher = true,
        ResizeableActivity = true,
        ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenLayout | ConfigChanges.ScreenSize | ConfigChanges.SmallestScreenSize,
        NoHistory = true)]
    [IntentFilter(
        new[] { Intent.ActionView },
        Categories = new[]
        {
            Intent.CategoryBrowsable,
            Intent.CategoryDefault
        },
        DataScheme = "https",
        DataHost = "ndt-toolbox.example",
        AutoVerify = true)]
    [IntentFilter(
        new[] { Intent.ActionView },
        Categories = new[]
        {
            Intent.CategoryBrowsable,
            Intent.CategoryDefault
        },
        DataScheme = "http",
        DataHost = "ndt-toolbox.example",
        AutoVerify = true)]
    [IntentFilter(
        new[] { Intent.ActionView },
        Categories = new[]
        {
            Intent.CategoryBrowsable,
            Intent.CategoryDefault
        },
        DataScheme = "content",
        DataMimeType = "image/tiff",
        DataPathPattern = ".*\\.tiff",
        AutoVerify = true)]
    [IntentFilter(
       new[] { Intent.ActionView },
       Categories = new[]
       {
            Intent.CategoryBrowsable,
            Intent.CategoryDefault
       },
       DataScheme = "content",
       DataMimeType = "image/tiff",
       DataPathPattern = ".*\\.tif",
       AutoVerify = true)]
    [IntentFilter(
       new[] { Intent.ActionView },
       Categories = new[]
       {
            Intent.CategoryBrowsable,
            Intent.CategoryDefault
       },
       DataScheme = "content",
       DataMimeType = "application/dicom",
       DataPathPattern = ".*\\.dcm",
       AutoVerify = true)]
    public class BootsplashActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // check if activity is being opened via Intent
            var intentAction = Intent.Action;
            var intentType = Intent.Type;

            // The constant is on the left, so a null action simply fails the comparison. Intents
            // with no MIME type skip caching entirely.
            if (Intent.ActionView.Equals(intentAction) && !string.IsNullOrEmpty(intentType))
            {
                var uri = Intent.Data;

                // If caching fails, no file is requested and the app still starts normally in
                // OnResume.
                if (TryCacheRequestedFile(uri, out var path))
                {
                    FileOpenHandler.Current.RequestFileOpening(path);
                }
            }
        }

        protected override void OnResume()
        {
            base.OnResume();

            // NoHistory on this activity keeps it out of the back stack once MainActivity is in
            // front.
            StartActivity(new Intent(Application.Context, typeof(MainActivity)));
        }

        public override void OnBackPressed()
        {
            // empty to avoid switching back to the bootsplash
        }

        // Returns true with the full path of the cached copy. On every failure it returns false
        // and sets path to an empty string.
        private bool TryCacheRequestedFile(global::Android.Net.Uri uri, out string path)
        {
            var pathProvider = new StoragePathProvider();
            // For example, a cache path of /cache gives /cache/content as the target folder.
            var baseDir = Path.Combine(pathProvider.GetCachePath(), "content");
            
            Stream contentStream;
            try
            {
                contentStream = ApplicationContext.ContentResolver.OpenInputStream(uri);
            }
            catch (Exception)
            {
                // A file that is gone or a read permission not granted is reported as false too.
                path = string.Empty;
                return false;
            }

            // A using block accepts a null resource, so the null check can sit inside it and still
            // return early.
            using (contentStream)
            using (var inputStream = new MemoryStream())
            {
                // OpenInputStream can return null instead of throwing, so that case also ends in
                // false.
                if (contentStream == null)
                {
                    path = string.Empty;
                    return false;
                }

                // A content stream reads forward only, while the type check seeks, so the file is
                // read into memory first.
                contentStream.CopyTo(inputStream);

                // The extension comes from the file content, not from the URI, so a mislabelled or
                // unrecognised file is rejected here.
                if (!FileTypeAnalyser.TryGetExtension(inputStream, out var extension))
                {
                    path = string.Empty;
                    return false;
                }

                // The "N" format gives 32 hex digits with no hyphens, and the extension is
                // appended as it was returned, for example the digits followed by .dcm. A fresh
                // GUID keeps repeated openings from overwriting each other.
                var filename = Path.Join(baseDir, $"{Guid.NewGuid():N}{extension}");

                try
                {
                    if (!Directory.Exists(baseDir))
                    {
                        Directory.CreateDirectory(baseDir);
                    }

                    using (var fileStream = File.Create(filename))
                    {
                        // CopyTo and the type check leave the position away from the start.
                        // Without this rewind, the cached file would be empty or cut short.
                        inputStream.Seek(0, SeekOrigin.Begin);
                        inputStream.CopyTo(fileStream);
                    }
                }
                catch (Exception)
                {
                    // Failing to create the folder or write the file is reported as false, the
                    // same as a failed read.
                    path = string.Empty;
                    return false;
                }

                path = filename;
                return true;
            }
        }
    }
}
