/*
 * Keeps items in a fixed array. _start marks the slot of the oldest item and Size counts the
 * items, so logical index i lives at (_start + i) modulo the capacity. PushBack either appends
 * after the newest item or, when full, overwrites the oldest. PopBack removes the newest item.
 */
using System;

namespace BrariTia.NdtAssistant.Foundation
{
    /// <summary>
    /// A buffer of fixed capacity; index 0 is the oldest item. PushBack on a full buffer drops the
    /// oldest item.
    /// </summary>
    public class CircularBuffer<T>
    {
        private readonly T[] _buffer;
        private int _start;

        public CircularBuffer(int capacity)
        {
            _buffer = new T[capacity];
        }

        public int Size { get; private set; }
        public bool IsEmpty => Size == 0;

        public T this[int index]
        {
            get
            {
                if (index < 0 || index >= Size)
                    throw new IndexOutOfRangeException($"Index {index} is outside the buffer of size {Size}.");
                return _buffer[(_start + index) % _buffer.Length];
            }
        }

        public void PushBack(T item)
        {
            if (Size == _buffer.Length)
            {
                // When the buffer is full, the new item takes the oldest item's slot. Example:
                // capacity 3 holds A, B, C with _start 0. Pushing D writes slot 0 and moves _start
                // to 1, so indices 0 to 2 now read B, C, D.
                _buffer[_start] = item;
                _start = (_start + 1) % _buffer.Length;
                return;
            }

            _buffer[(_start + Size) % _buffer.Length] = item;
            Size++;
        }

        public void PopBack()
        {
            if (IsEmpty)
                throw new InvalidOperationException("Cannot take elements from an empty buffer.");
            Size--;
            // The freed slot is reset, so the buffer no longer references the removed item.
            _buffer[(_start + Size) % _buffer.Length] = default!;
        }
    }
}
