/*
 * Builds a 65536-entry table that turns 16-bit levels into opaque 32-bit colors by linear
 * interpolation in a 256-row color table. The constructor stores the window bounds and the
 * inversion mode, then fills the base class's array. The fields must be set first because the fill
 * reads them. Levels below the window get one end color, levels above get the other, and levels
 * inside are stretched over the full 0–65535 span before the lookup.
 */
using System;

namespace ObriTia.ImageHandling.ColorMapping
{
    public class InterpolatedLut : Lut<ushort, uint>
    {
        /// <summary>
        /// Rows are read at indexes 0..255. Each row needs three floats in 0..1, ordered blue,
        /// green, red.
        /// </summary>
        private readonly float[][] _colorData;
        private readonly InversionMode _inversionMode;
        private readonly int _minLevel;
        private readonly int _maxLevel;

        public InterpolatedLut(float[][] colorData, WindowLevel windowLevel,
            InversionMode inversionMode)
        {
            _inversionMode = inversionMode;
            _colorData = colorData;
            _minLevel = windowLevel.Min;
            _maxLevel = windowLevel.Max;
            InitializeLookupTable(_lookupTable);
        }

        protected override void InitializeLookupTable(uint[] lookupTable)
        {
            var delta = _maxLevel - _minLevel;
            ushort range = ushort.MaxValue;

            // Scales offsets within the window to the full 16-bit span. For example, window
            // 1000..3000 gives 65535 / 2000 = 32.7675, so level 2000 maps to 32767.
            var bottomModifier = (float) range / delta;

            var bottom = Interpolate(0);
            var top = Interpolate(ushort.MaxValue);

            if (_inversionMode == InversionMode.NotInverting)
            {
                for (int i = 0; i < _minLevel; i++)
                {
                    lookupTable[i] = bottom;
                }

                for (int i = _minLevel; i < _maxLevel; ++i)
                {
                    var modifiedValue = (ushort) ((i - _minLevel) * bottomModifier);
                    lookupTable[i] = Interpolate(modifiedValue);
                }


                for (int i = _maxLevel; i < Length; i++)
                {
                    lookupTable[i] = top;
                }
            }
            else
            {
                // inverted
                for (int i = 0; i < _minLevel; i++)
                {
                    lookupTable[i] = top;
                }

                for (int i = _minLevel; i < _maxLevel; i++)
                {
                    // Counts down from the top of the window, so the lower bound maps to 65535 and
                    // meets the top color used below the window.
                    var modifiedValue = (ushort) ((_maxLevel - i) * bottomModifier);
                    lookupTable[i] = Interpolate(modifiedValue);
                }

                for (var i = _maxLevel; i < Length; i++)
                {
                    lookupTable[i] = bottom;
                }
            }
        }
    

        private uint Interpolate(int value)
        {
            // Picks a row and the fraction of the way to the next row. Input 65535 gives row 255
            // with fraction 0, which is why nextPosition is clamped to 255.
            var gray = value / 65535f;
            var position = (int) (gray * 255.0f);
            var nextPosition = Math.Min(255, position + 1);
            var percentage = gray * 255.0f - position;

            var red = (byte) (255.0f *
                              (_colorData[position][2] + (_colorData[nextPosition][2] - _colorData[position][2]) *
                                  percentage));
            var green = (byte) (255.0f *
                                (_colorData[position][1] + (_colorData[nextPosition][1] - _colorData[position][1]) *
                                    percentage));
            var blue = (byte) (255.0f *
                               (_colorData[position][0] + (_colorData[nextPosition][0] - _colorData[position][0]) *
                                   percentage));

            // Packs alpha 255 into the top byte, then red, green and blue.
            return 0xFF000000
                       | ((uint) red << 16)
                       | ((uint) green << 8)
                       | blue;
        }
    }
}
