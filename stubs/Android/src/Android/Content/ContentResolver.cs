// Stand-in for the Android host: android.content.ContentResolver. The host's stand-in for "another app
// sharing a file" hands out content://androidhost.files/<absolute path>; like Android, the stream it opens
// reads forward only (no Seek, no Length).
#nullable disable
using System.IO;
using Android.Runtime;

namespace Android.Content
{
    public class ContentResolver
    {
        /// <summary>Authority of the host's file-sharing provider.</summary>
        public const string SharedFilesAuthority = "androidhost.files";

        internal static ContentResolver Instance { get; } = new ContentResolver();

        /// <summary>The content:// address under which the host shares <paramref name="path"/> with the app.</summary>
        public static Android.Net.Uri ShareFile(string path)
        {
            var fullPath = Path.GetFullPath(path).Replace('\\', '/');
            return Android.Net.Uri.Parse("content://" + SharedFilesAuthority + new System.Uri("file://" + fullPath).AbsolutePath);
        }

        public Stream OpenInputStream(Android.Net.Uri uri)
        {
            if (uri.Scheme != "content" || uri.Authority != SharedFilesAuthority)
            {
                throw new FileNotFoundException("No content provider: " + uri);
            }

            return new InputStreamInvoker(File.OpenRead(uri.Path));
        }
    }
}
