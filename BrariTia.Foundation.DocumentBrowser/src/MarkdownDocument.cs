/*
 * Loads markdown text from an assembly's embedded resources and gives it a title from its first
 * heading line. FromResource checks that the resource name exists, reads the whole stream, and
 * passes the text to ExtractHeadline before building the document.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using BrariTia.Foundation.DocumentBrowser.Contracts;
using BrariTia.NdtAssistant.Foundation;

namespace BrariTia.Foundation.DocumentBrowser
{
    public class MarkdownDocument : IDocument
    {
        public static MarkdownDocument FromResource(Assembly assembly, string resourcePath)
        {
            Verify.Assert(assembly.GetManifestResourceNames().Contains(resourcePath), $"Markdown file {resourcePath} could not be resolved in the current assembly.");

            using (var stream = assembly.GetManifestResourceStream(resourcePath))
            {
                using (var reader = new StreamReader(stream))
                {
                    var markdown = reader.ReadToEnd();
                    return new MarkdownDocument(ExtractHeadline(markdown), markdown);
                }
            }
        }

        /// <summary>
        /// Returns the first line that starts with '#' after leading spaces, with '#' and spaces
        /// trimmed from both ends: for example, '  ## Setup ##' gives 'Setup'.
        /// </summary>
        private static string ExtractHeadline(string markdown)
        {
            var textReader = new StringReader(markdown);
            while (textReader.Peek() != -1)
            {
                var line = textReader.ReadLine();
                if (line == null) 
                    break;
                var trimmedLine = line.TrimStart(' ');
                if (trimmedLine.Length > 0 && trimmedLine[0] == '#')
                    return trimmedLine.Trim('#', ' ');
            }

            // Used when no heading is found: everything before the first newline becomes the
            // title. Text with no newline yields the whole text, and empty text yields an empty
            // title.
            return new string(markdown.TakeWhile(c => c != '\n').ToArray());
        }

        public MarkdownDocument(string title, string markdown)
        {
            Title = title;
            Markdown = markdown;
        }

        public string Title { get; }
        public string Markdown { get; }
    }
}
