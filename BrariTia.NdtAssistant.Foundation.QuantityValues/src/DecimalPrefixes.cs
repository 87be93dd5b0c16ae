/*
 * SI prefix multipliers as powers of ten, shared by the distance, data, voltage and weight
 * conversions.
 */
using System;

namespace BrariTia.NdtAssistant.Foundation.QuantityValues
{
    public static class DecimalPrefixes
    {
        public static double Micro => EExp(-6);
        public static double Milli => EExp(-3);
        public static double Centi => EExp(-2);
        public static double Kilo => EExp(3);
        public static double Mega => EExp(6);
        public static double Giga => EExp(9);
        public static double Tera => EExp(12);

        /// <summary>
        /// Recomputed on each access; negative exponents yield double approximations such as 0.001
        /// for Milli.
        /// </summary>
        private static double EExp(int exponent) => Math.Pow(10, exponent);
    }
}
