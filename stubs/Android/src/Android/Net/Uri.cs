// Stand-in for the Android host: android.net.Uri (content://, file:// and web addresses).
#nullable disable
namespace Android.Net
{
    public sealed class Uri
    {
        private readonly System.Uri _uri;

        private Uri(System.Uri uri)
        {
            _uri = uri;
        }

        public static Uri Parse(string uriString) => new Uri(new System.Uri(uriString));

        public string Scheme => _uri.Scheme;

        public string Authority => _uri.Authority;

        public string Host => _uri.Host;

        /// <summary>The decoded path, as Android gives it.</summary>
        public string Path => System.Uri.UnescapeDataString(_uri.AbsolutePath);

        public override string ToString() => _uri.OriginalString;
    }
}
