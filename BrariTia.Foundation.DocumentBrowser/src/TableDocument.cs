/*
 * Loads a tab-separated table from an embedded assembly resource, which may start with a title
 * line beginning with '#'. FromResource checks the resource name, then opens the resource twice:
 * once to read the title and once to read the rows.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using BrariTia.Foundation.DocumentBrowser.Contracts;
using BrariTia.NdtAssistant.Foundation;

namespace BrariTia.Foundation.DocumentBrowser
{
    public class TableDocument : IDocument
    {
        public static TableDocument FromResource(Assembly assembly, string resourcePath)
        {
            string title;
            IReadOnlyTable<string> table;

            // Each call returns a new stream, because each StreamReader below disposes the stream
            // it is given.
            Stream OpenStream() => assembly.GetManifestResourceStream(resourcePath);

            Verify.Assert(assembly.GetManifestResourceNames().Contains(resourcePath), $"Table file {resourcePath} could not be resolved in the current assembly.");
            title = PeekForTitle(OpenStream());
            table = ReadTableFromStream(OpenStream());

            return new TableDocument(title, table);
        }

        private static string PeekForTitle(Stream stream)
        {
            using (var reader = new StreamReader(stream)) {
                // A title is found only when the very first character is '#'; a leading space
                // means no title. For example, '# Prices' gives 'Prices'.
                if (reader.Peek() == '#')
                    return reader.ReadLine().TrimStart('#', ' ');
                return string.Empty;
            }
        }
        
        private static IReadOnlyTable<string> ReadTableFromStream(Stream stream)
        {
            var table = new Table<string>();
            using (var reader = new StreamReader(stream))
            {
                while (reader.Peek() != -1)
                {
                    var line = reader.ReadLine();
                    // Lines starting with '#' are skipped only while the table is still empty, so
                    // the title line is not read as data. An empty line is not skipped.
                    if (!table.Any() && line.Any() && line[0] == '#')
                        continue;
                    // Cells are split on tabs only: 'a\tb\t' gives three cells, 'a', 'b' and ''.
                    // An empty line becomes a row with one empty cell.
                    var row = line.Split('\t');
                    table.AddRow(row);
                }

                return table;
            }
        }

        public TableDocument(string title, IReadOnlyTable<string> table)
        {
            Title = title;
            Table = table;
        }

        public string Title { get; }
        public IReadOnlyTable<string> Table { get; }
    }
}
