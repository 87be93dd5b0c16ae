/*
 * Mutable pair of display bounds; FullScale16Bit returns a new 0 to 65535 value each time it is
 * read.
 */
namespace ObriTia.ImageHandling
{
    public struct WindowLevel
    {
        public int Min { get; set; }
        public int Max { get; set; }

        public static WindowLevel FullScale16Bit => new WindowLevel
        {
            Min = ushort.MinValue,
            Max = ushort.MaxValue
        };
    }
}
