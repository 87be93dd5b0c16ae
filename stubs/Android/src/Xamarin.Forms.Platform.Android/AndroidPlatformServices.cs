// Stand-in for Xamarin.Forms' Android platform: IPlatformServices on the host's main looper, with
// text-based native sizes (in place of Android's measured widgets) and the device info of a phone screen.
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public class AndroidPlatformServices : IPlatformServices
    {
        public bool IsInvokeRequired => !Looper.MainLooper.IsCurrentThread;

        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// Always Light here; Forms on Android reads the theme from the device's night-mode
        /// setting.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => Looper.MainLooper.Post(action);

        public Ticker CreateTicker() => new AndroidTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();

        // Text sizes in sp as Xamarin.Forms' Android platform gives them.
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro => 10,
            NamedSize.Small => 14,
            NamedSize.Medium => 17,
            NamedSize.Large => 22,
            NamedSize.Body => 16,
            NamedSize.Caption => 12,
            NamedSize.Header => 96,
            NamedSize.Subtitle => 16,
            NamedSize.Title => 24,
            _ => typeof(Entry).IsAssignableFrom(targetElementType) || typeof(Editor).IsAssignableFrom(targetElementType) ? 18 : 14,
        };

        /// <summary>
        /// Every name gives Color.Default here; Forms on Android looks the name up among Android's
        /// color resources.
        /// </summary>
        public Color GetNamedColor(string name) => Color.Default;

        // Only a UriImageSource would use these; the app has none.
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

        /// <summary>
        /// Only printed here; Forms on Android starts an activity to view the address.
        /// </summary>
        public void OpenUriAction(Uri uri) => ConsoleScreen.Notify("opens in another app: " + uri);

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer? timer = null;
            timer = new Timer(_ => Looper.MainLooper.Post(() =>
            {
                if (callback())
                {
                    timer!.Change(interval, Timeout.InfiniteTimeSpan);
                }
                else
                {
                    timer!.Dispose();
                }
            }));
            timer.Change(interval, Timeout.InfiniteTimeSpan);
        }

        public void QuitApplication() => ConsoleScreen.Notify("the app quits");

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
            => NativeSizes.Measure(view, widthConstraint, heightConstraint);

        // Like a phone with animations switched off (animator duration scale 0): animations end at once.
        private sealed class AndroidTicker : Ticker
        {
            private Timer? _timer;

            public override bool SystemEnabled => false;

            protected override void EnableTimer()
            {
                _timer = new Timer(_ => Looper.MainLooper.Post(() => SendSignals()), null, 16, 16);
            }

            protected override void DisableTimer()
            {
                _timer?.Dispose();
                _timer = null;
            }
        }
    }

    public class AndroidDeviceInfo : DeviceInfo
    {
        public AndroidDeviceInfo()
        {
            // Fixed at portrait here; Forms on Android updates it when the phone turns.
            CurrentOrientation = DeviceOrientation.Portrait;
        }

        public override Size PixelScreenSize => new Size(ConsoleScreen.Width * ScalingFactor, ConsoleScreen.Height * ScalingFactor);

        public override Size ScaledScreenSize => new Size(ConsoleScreen.Width, ConsoleScreen.Height);

        public override double ScalingFactor => ConsoleScreen.Density;
    }
}
