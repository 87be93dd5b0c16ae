// Stand-in for the Android host: Android.Runtime.InputStreamInvoker, the .NET Stream over a java.io.InputStream.
// It reads forward only: Length, Position and Seek throw NotSupportedException, as on a phone.
using System;
using System.IO;

namespace Android.Runtime
{
    public class InputStreamInvoker : Stream
    {
        private readonly Stream _inner;

        /// <summary>
        /// Takes a .NET Stream here, where Xamarin.Android's constructor takes a
        /// Java.IO.InputStream; reads and disposal go to it.
        /// </summary>
        public InputStreamInvoker(Stream inner)
        {
            _inner = inner;
        }

        public override bool CanRead => true;

        public override bool CanSeek => false;

        public override bool CanWrite => false;

        public override long Length => throw new NotSupportedException();

        public override long Position
        {
            get => throw new NotSupportedException();
            set => throw new NotSupportedException();
        }

        public override int Read(byte[] buffer, int offset, int count) => _inner.Read(buffer, offset, count);

        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();

        public override void SetLength(long value) => throw new NotSupportedException();

        public override void Write(byte[] buffer, int offset, int count) => throw new NotSupportedException();

        public override void Flush()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _inner.Dispose();
            }

            base.Dispose(disposing);
        }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }
}
