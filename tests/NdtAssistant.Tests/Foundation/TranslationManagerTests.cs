/*
 * Checks TranslationManager over an in-memory tab-separated table whose first row names the
 * languages. Lookups use the current language, and SetLanguage switches it and raises
 * LanguageChanged once. An unknown language falls back to the first language column, and an
 * unknown key throws TranslationNotAvailableException.
 */
using System.IO;
using System.Text;
using BrariTia.NdtAssistant.Foundation.Localization;
using Xunit;

namespace NdtAssistant.Tests.Foundation
{
    public class TranslationManagerTests
    {
        /// <summary>
        /// Columns are key, en-US and de-DE, and each following row holds a key and its texts in
        /// that column order.
        /// </summary>
        private const string Csv = "key\ten-US\tde-DE\nHello\tHello\tHallo\nBye\tBye\tTschüss\n";

        /// <summary>
        /// The lambda builds a new reader over a new stream on each call, so the source can read
        /// the table from the start as often as it asks.
        /// </summary>
        private static CsvFileTranslationSource Source() =>
            new CsvFileTranslationSource(() => new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(Csv))));

        [Fact]
        public void LooksUpInCurrentLanguageAndFollowsLanguageChange()
        {
            var manager = new TranslationManager(Source(), new LanguageIdentifier("de-DE"));
            var changed = 0;
            manager.LanguageChanged += (_, _) => changed++;

            Assert.Equal("Hallo", manager["Hello"]);

            manager.SetLanguage(new LanguageIdentifier("en-US"));

            Assert.Equal("Bye", manager["Bye"]);
            Assert.Equal(1, changed);
            Assert.Equal(new LanguageIdentifier("en-US"), manager.CurrentLanguage);
        }

        [Fact]
        public void FallsBackToFirstLanguageAndRejectsUnknownKeys()
        {
            var manager = new TranslationManager(Source(), new LanguageIdentifier("fr-FR"));

            Assert.Equal("Hello", manager["Hello"]);
            Assert.Throws<TranslationNotAvailableException>(() => manager["Missing"]);
        }
    }
}
