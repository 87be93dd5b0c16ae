using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BrariTia.NdtAssistant.Foundation.Localization.Contracts;

namespace BrariTia.NdtAssistant.Foundation.Localization
{
    /// <summary>
    /// Implementation of <see cref="ITranslationSource"/> for tab separated CSV files.
    /// </summary>
    public class CsvFileTranslationSource : ITranslationSource
    {
        private const char Separator = '\t';

        private readonly Func<StreamReader> _fileReader;

        private IReadOnlyDictionary<ILanguageIdentifier, int> _languagesToColumns;

        /// <summary>
        /// Create a translation source for a given file.
        /// </summary>
        /// <param name="filePath">Path to tab separated translation file.</param>
        public CsvFileTranslationSource(string filePath)
        {
            // The check only covers the moment of construction; each read reopens the path, so a
            // file removed later fails on open instead.
            Verify.Assert<FileNotFoundException>(File.Exists(filePath),
                "Can't find translation file at " + filePath + ".");

            // The file is opened anew for every call, so the language scan and each translation
            // stream read independently and each disposes its own reader.
            _fileReader = () => File.OpenText(filePath);
        }

        /// <summary>
        /// Create a translation source from a streaming source. Useful if your translations come from other sources than
        /// to a file system, for example from an embedded resource.
        /// </summary>
        /// <param name="fileReader">A function that creates a stream from which the csv file can be read from.</param>
        public CsvFileTranslationSource(Func<StreamReader> fileReader)
        {
            _fileReader = fileReader;
        }

        /// <inheritdoc />
        public ITranslationSourceStream OpenTranslation(ILanguageIdentifier language)
        {
            // This also triggers the lazy header scan, so _languagesToColumns is filled before it
            // is indexed below.
            Verify.Assert<TranslationNotAvailableException>(ProvidesLanguage(language), 
                "Column " + language.LanguageTag + " doesn't exist in translation file.");
            // Column numbers start at 1, so with header "key\ten\tde" the language de maps to
            // column 2.
            var columnNo = _languagesToColumns[language];

            return new CsvTranslationStream(_fileReader, columnNo, Separator);
        }

        /// <inheritdoc />
        public bool ProvidesLanguage(ILanguageIdentifier languageIdentifier)
        {
            return GetAvailableLanguages().Contains(languageIdentifier);
        }

        /// <inheritdoc />
        public IEnumerable<ILanguageIdentifier> GetAvailableLanguages()
        {
            // The header is read once on first use and cached; later changes to the file's header
            // are not seen.
            if (_languagesToColumns == null)
            {
                _languagesToColumns = FetchAvailableLanguages();
            }

            return _languagesToColumns.Keys.AsEnumerable();
        }

        /// <summary>
        /// Read available languages from translation file.
        /// </summary>
        /// <returns>Dictionary with language identifier as key and column number as value.</returns>
        private IReadOnlyDictionary<ILanguageIdentifier, int> FetchAvailableLanguages()
        {
            var result = new Dictionary<ILanguageIdentifier, int>();

            using (var fileReader = _fileReader())
            {
                var header = fileReader.ReadLine();
                // Each header cell after the first becomes a language; a duplicate header cell
                // makes Add throw.
                var languages = header.Split(Separator);

                // With fewer than two cells there is no language column, so a file holding only
                // keys is rejected.
                Verify.Assert(languages.Length >= 2, "A translation file should have at least two columns (key + one per language), " +
                                                    $"but actually has {languages.Length}.");

                // start with 1, since 0 is the key column
                for (var i = 1; i < languages.Length; i++)
                {
                    result.Add(new LanguageIdentifier(languages[i]), i);
                }
            }

            return result;
        }
    }
}
