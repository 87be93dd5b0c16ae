/*
 * Powers of 1024 used as binary (IEC) prefix multipliers, as DataValue does for KiB through TiB.
 */
using System;

namespace BrariTia.NdtAssistant.Foundation.QuantityValues
{
    public static class BinaryPrefix
    {
        public static double Kibi => Base1024Pow(1);
        public static double Mebi => Base1024Pow(2);
        public static double Gibi => Base1024Pow(3);
        public static double Tebi => Base1024Pow(4);

        /// <summary>
        /// Recomputed on each property access; for example, Mebi is 1024² = 1,048,576.
        /// </summary>
        private static double Base1024Pow(int exponent)
        {
            return Math.Pow(1024, exponent);
        }
    }
}
