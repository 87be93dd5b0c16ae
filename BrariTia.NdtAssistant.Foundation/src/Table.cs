/*
 * Stores rows in the order they are added and exposes them only for enumeration.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace BrariTia.NdtAssistant.Foundation
{
    /// <summary>
    /// Rows of cells; rows may differ in length.
    /// </summary>
    public interface IReadOnlyTable<T> : IEnumerable<IReadOnlyList<T>>
    {
    }

    public class Table<T> : IReadOnlyTable<T>
    {
        private readonly List<IReadOnlyList<T>> _rows = new List<IReadOnlyList<T>>();

        public void AddRow(IEnumerable<T> row)
        {
            // ToList copies the row, so later changes to the caller's sequence do not reach the
            // table. Row lengths are not checked.
            _rows.Add(row.ToList());
        }

        public IEnumerator<IReadOnlyList<T>> GetEnumerator() => _rows.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
