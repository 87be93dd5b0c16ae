/*
 * Reads one language column from a separator-delimited translation file row by row. Each row
 * yields its first field as the key and the field at the chosen column as the value. The
 * constructor takes a reader from the supplied factory and consumes the header row, so callers
 * loop Available() then Read() until the end and then dispose. After Dispose, both Available and
 * Read throw ObjectDisposedException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BrariTia.NdtAssistant.Foundation.Localization.Contracts;

namespace BrariTia.NdtAssistant.Foundation.Localization
{
    internal sealed class CsvTranslationStream : ITranslationSourceStream
    {
        private readonly StreamReader _translationFile;
        private readonly char _separator;
        private readonly int _columnNo;
        private bool _disposed;

        public CsvTranslationStream(Func<StreamReader> fileReader, int columnNo, char separator)
        {
            _separator = separator;
            _columnNo = columnNo;
            _translationFile = fileReader();

            // don't forget to skip the header line!
            _translationFile.ReadLine();
        }

        /// <inheritdoc />
        public void Dispose()
        {
            _translationFile?.Dispose();
            _disposed = true;
        }

        /// <inheritdoc />
        public bool Available()
        {
            ThrowIfDisposed();

            return _translationFile != null && !_translationFile.EndOfStream;
        }

        /// <inheritdoc />
        public KeyValuePair<string, string> Read()
        {
            ThrowIfDisposed();

            // A row with fewer fields than the column index needs throws IndexOutOfRangeException.
            // For example, "greeting\tHallo" read for column 2 has only indexes 0 and 1.
            var line = _translationFile.ReadLine().Split(_separator);
            var key = line[0];
            var value = line[_columnNo];

            return new KeyValuePair<string, string>(key, value);
        }

        /// <summary>
        /// Throw an exception if attempt is made to use a disposed <see cref="CsvTranslationStream"/>.
        /// </summary>
        private void ThrowIfDisposed()
        {
            Verify.Assert<ObjectDisposedException>(!_disposed, "Stream was disposed.");
        }
    }
}
