/*
 * Holds a lookup table indexed by input pixel value, sized from the input type in the constructor.
 * The base class only allocates the array. Derived classes fill it through InitializeLookupTable,
 * and callers read entries through the indexer.
 */
using System;

namespace ObriTia.ImageHandling.ColorMapping
{
    public abstract class Lut<TInputPixel, TOuputPixel>
        where TOuputPixel : struct
        where TInputPixel : struct
    {
        protected readonly TOuputPixel[] _lookupTable;

        protected abstract void InitializeLookupTable(TOuputPixel[] lookupTable);

        protected Lut()
        {
            #region Type checks

            if (typeof(TInputPixel) == typeof(byte))
            {
                Length = byte.MaxValue;
            }
            else if (typeof(TInputPixel) == typeof(ushort))
            {
                Length = ushort.MaxValue;
            }
            else if (typeof(TInputPixel) == typeof(uint))
            {
                Length = 16711425;
            }
            else
            {
                throw new ArgumentException($"{typeof(TInputPixel).Name} is an invalid pixel type. " +
                                            "Valid types are: byte, ushort, uint.");
            }

            #endregion

            // Counts both ends of the range: byte inputs give 256 entries and ushort inputs give
            // 65536, so every byte or ushort value is a valid index.
            Length += 1;

            _lookupTable = new TOuputPixel[Length];
        }

        public TOuputPixel this[int i] => _lookupTable[i];

        public int Length { get; }
    }
}
