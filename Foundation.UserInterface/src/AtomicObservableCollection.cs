using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace BrariTia.NdtAssistant.Foundation.UserInterface
{
    /// <summary>
    /// A read-only list that is changed only through a modification scope. The scope's changes
    /// replace the whole content at once when it is disposed, and one Reset is raised on the main
    /// thread. Readers on any thread enumerate a snapshot that no change touches.
    /// </summary>
    public class AtomicObservableCollection<T> : IReadOnlyList<T>, INotifyCollectionChanged
    {
        private readonly IDispatcher _dispatcher;
        private volatile T[] _items = Array.Empty<T>();

        public AtomicObservableCollection(IDispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        public event NotifyCollectionChangedEventHandler? CollectionChanged;

        public int Count => _items.Length;

        public T this[int index] => _items[index];

        /// <summary>
        /// The scope starts with a copy of the current items.
        /// </summary>
        public ModificationScope EnterModificationScope()
        {
            return new ModificationScope(this, new List<T>(_items));
        }

        public IEnumerator<T> GetEnumerator()
        {
            return ((IEnumerable<T>)_items).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private void Commit(List<T> items)
        {
            _items = items.ToArray();
            if (_dispatcher.IsInvokeRequired)
                _dispatcher.BeginInvokeOnMainThread(RaiseReset);
            else
                RaiseReset();
        }

        private void RaiseReset()
        {
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public sealed class ModificationScope : IDisposable
        {
            private readonly AtomicObservableCollection<T> _collection;
            private bool _disposed;

            internal ModificationScope(AtomicObservableCollection<T> collection, List<T> items)
            {
                _collection = collection;
                Items = items;
            }

            public IList<T> Items { get; }

            public void Dispose()
            {
                if (_disposed)
                    return;

                _disposed = true;
                _collection.Commit((List<T>)Items);
            }
        }
    }
}
