/*
 * Lays the table out as a Grid of auto-sized rows and columns inside a ScrollView that scrolls
 * both ways, one label per cell, with the first row in bold. Rows may differ in length: a column
 * is added whenever a row is longer than all rows before it, and cells missing from shorter rows
 * stay empty.
 */
using Xamarin.Forms;

namespace BrariTia.Foundation.DocumentBrowser.Xamarin.RenderStrategies
{
    /// <summary>
    /// A grid of labels, one per cell; the first row is the header.
    /// </summary>
    public class TableRenderer : RenderStrategy<TableDocument>
    {
        public override View Render(TableDocument document, DocumentBrowser browser)
        {
            var grid = new Grid { Padding = new Thickness(8), ColumnSpacing = 12 };
            var rowIndex = 0;
            foreach (var row in document.Table)
            {
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                for (var column = 0; column < row.Count; column++)
                {
                    // Example: rows of 2, 3 and 1 cells add columns 0 and 1, then column 2, and
                    // nothing more.
                    if (grid.ColumnDefinitions.Count <= column)
                        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                    var cell = new Label { Text = row[column], FontAttributes = rowIndex == 0 ? FontAttributes.Bold : FontAttributes.None };
                    grid.Children.Add(cell, column, rowIndex);
                }
                rowIndex++;
            }

            return new ScrollView { Orientation = ScrollOrientation.Both, Content = grid };
        }
    }
}
