using System;

namespace BrariTia.NdtAssistant.Foundation
{
    public static class MathUtils
    {
        public static double Square(double value)
        {
            return value * value;
        }

        /// <summary>
        /// The n-th root of a non-negative value.
        /// </summary>
        public static double NthRoot(double value, int n)
        {
            return Math.Pow(value, 1.0 / n);
        }
    }
}
