// Stand-in for Xamarin.Forms' Android platform: the system resources and the store that
// keeps Application.Properties in the app's files folder (PropertyStore.forms), as on Android.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public class ResourcesProvider : ISystemResourcesProvider
    {
        // The app reads none of the system styles (Device.Styles).
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    public class Deserializer : IDeserializer
    {
        private const string PropertyStoreFile = "PropertyStore.forms";

        private static string StorePath => Path.Combine(global::Android.App.Application.Context.FilesDir.AbsolutePath, PropertyStoreFile);

        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            return Task.Run(() =>
            {
                if (!File.Exists(StorePath))
                {
                    return (IDictionary<string, object>)new Dictionary<string, object>(4);
                }

                using var stream = File.OpenRead(StorePath);
                var serializer = new DataContractSerializer(typeof(Dictionary<string, object>));
                return (IDictionary<string, object>)serializer.ReadObject(stream)!;
            });
        }

        // Written at once: Forms awaits this on the main thread holding its one save lock, so a continuation left
        // on the main looper of an app that has quit would keep every later save waiting.
        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            var temporary = StorePath + ".tmp";
            using (var stream = File.Create(temporary))
            {
                new DataContractSerializer(typeof(Dictionary<string, object>)).WriteObject(stream, new Dictionary<string, object>(properties));
            }

            File.Move(temporary, StorePath, true);
            return Task.CompletedTask;
        }
    }
}
