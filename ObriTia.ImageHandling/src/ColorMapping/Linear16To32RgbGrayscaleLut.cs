/*
 * Builds a 65536-entry table that maps 16-bit levels to opaque gray 32-bit pixels under a window.
 * Levels below the window become black and levels above it become white. Levels inside ramp
 * linearly through 0..255, and the gray value is repeated into the red, green and blue bytes. The
 * inverting mode swaps the two ends and reverses the ramp. The constructor must set the fields
 * before filling the table, since the fill reads them.
 */
namespace ObriTia.ImageHandling.ColorMapping
{
    /// <summary>
    /// Converts a 16bit value to a 32bit RGBA grayscale value
    /// </summary>
    public sealed class Linear16To32RgbGrayscaleLut : Lut<ushort, uint>
    {
        private readonly InversionMode _inversionMode;
        private readonly int _minLevel;
        private readonly int _maxLevel;

        public Linear16To32RgbGrayscaleLut(WindowLevel windowLevel,
            InversionMode inversionMode)
        {
            _inversionMode = inversionMode;
            _minLevel = windowLevel.Min;
            _maxLevel = windowLevel.Max;
            InitializeLookupTable(_lookupTable);
        }

        protected override void InitializeLookupTable(uint[] lookupTable)
        {
            var delta = _maxLevel - _minLevel;
            byte range = byte.MaxValue;
        
            // Gray step per level. For example, window 1000..3000 gives 255 / 2000 = 0.1275, so
            // level 2000 yields 127 and the pixel 0xFF7F7F7F.
            var bottomModifier = (float) range / delta;

            if (_inversionMode == InversionMode.NotInverting)
            {
                for (int i = 0; i < _minLevel; i++)
                {
                    // 4278190080 is 0xFF000000, which is opaque black; uint.MaxValue is opaque
                    // white.
                    lookupTable[i] = 4278190080;
                }

                for (int i = _minLevel; i < _maxLevel; ++i)
                {
                    uint modifiedValue = (uint) ((i - _minLevel) * bottomModifier);
                    lookupTable[i] = 4278190080
                                     | (modifiedValue << 16)
                                     | (modifiedValue << 8)
                                     | modifiedValue;
                }


                for (int i = _maxLevel; i < Length; i++)
                {
                    lookupTable[i] = uint.MaxValue;
                }
            }
            else
            {
                // inverted
                for (int i = 0; i < _minLevel; i++)
                {
                    lookupTable[i] = uint.MaxValue;
                }

                for (int i = _minLevel; i < _maxLevel; i++)
                {
                    // Starts at 255 at the window's lower bound and falls toward 0 near the upper
                    // bound.
                    uint modifiedValue = (uint) (range - (i - _minLevel) * bottomModifier);
                    lookupTable[i] = 4278190080
                                     | (modifiedValue << 16)
                                     | (modifiedValue << 8)
                                     | modifiedValue;
                }

                for (var i = _maxLevel; i < Length; i++)
                {
                    lookupTable[i] = 4278190080;
                }
            }
        }
    }
}
