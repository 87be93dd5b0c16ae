using System;

using BrariTia.Foundation.DocumentBrowser;
using BrariTia.Foundation.DocumentBrowser.Contracts;

namespace BrariTia.NdtAssistant.Wiki
{
    class ContentResolver : IContentResolver
    {
        private const string TABLE_FILE_ENDING = ".csv";
        private const string MARKDOWN_FILE_ENDING = ".md";

        private const string ASSEMBLY_RESOURCE_PREFIX = "local://";
        private static readonly string[] WEB_RESOURCE_PREFIXES = new[] { "http://", "https://" };

        /// <summary>
        /// Prefixes matched case-insensitively that mark an address as internal; Open checks them
        /// before the generic web prefixes, since the https entries would otherwise match the
        /// external case.
        /// </summary>
        private static readonly string[] INTERNAL_WHITELIST = new[] { "about:blank", "https://vendor.example", "https://www.youtube-nocookie.com/", "https://www.google.com/recaptcha/" };

        public IDocument Open(string resourceIdentifier)
        {
            if (string.IsNullOrWhiteSpace(resourceIdentifier))
                return new BlankDocument();

            if (resourceIdentifier.StartsWith(ASSEMBLY_RESOURCE_PREFIX) && resourceIdentifier.EndsWith(MARKDOWN_FILE_ENDING))
                return OpenEmbeddedMarkdown(resourceIdentifier);

            if (resourceIdentifier.StartsWith(ASSEMBLY_RESOURCE_PREFIX) && resourceIdentifier.EndsWith(TABLE_FILE_ENDING))
                return OpenEmbeddedTable(resourceIdentifier);

            if (StartsWithAny(resourceIdentifier, INTERNAL_WHITELIST))
                return OpenInternalWebResource(resourceIdentifier);

            if (StartsWithAny(resourceIdentifier, WEB_RESOURCE_PREFIXES))
                return OpenExternalWebResource(resourceIdentifier);

            throw new NotImplementedException($"Resource identifier \"{resourceIdentifier}\" is not supported.");
        }

        private IDocument OpenInternalWebResource(string resourceIdentifier)
        {
            return new InternalWebDocument(resourceIdentifier);
        }

        private IDocument OpenEmbeddedMarkdown(string resourceIdentifier)
        {
            var md_filename = resourceIdentifier.Substring(ASSEMBLY_RESOURCE_PREFIX.Length);

            return MarkdownDocument.FromResource(this.GetType().Assembly, md_filename);
        }
        private IDocument OpenEmbeddedTable(string resourceIdentifier)
        {
            var table_filename = resourceIdentifier.Substring(ASSEMBLY_RESOURCE_PREFIX.Length);

            return TableDocument.FromResource(this.GetType().Assembly, table_filename);
        }

        private IDocument OpenExternalWebResource(string resourceIdentifier) => new ExternalWebDocument(resourceIdentifier);

        private bool StartsWithAny(string str, string[] pattern)
        {
            // Returns on the first matching prefix; an empty pattern array gives false.
            for (int i = 0; i < pattern.Length; i++)
            {
                if (str.StartsWith(pattern[i], StringComparison.CurrentCultureIgnoreCase))
                    return true;
            }

            return false;
        }
    }

}
