/*
 * Readable comparison helpers over IQuantityValue that defer to the instance's own CompareTo and
 * Equals.
 */
using System;

namespace BrariTia.NdtAssistant.Foundation.QuantityValues
{
    public static class QuantityValueExtensions
    {
        public static bool IsSmallerOrEqual<TUnit>(this IQuantityValue<TUnit> left, IQuantityValue<TUnit> right) where TUnit : Enum
        {
            // The shown CompareTo implementations throw InvalidOperationException for a right
            // operand of another implementation, so both helpers throw then.
            return left.CompareTo(right) <= 0 || left.Equals(right);
        }

        public static bool IsGreaterThan<TUnit>(this IQuantityValue<TUnit> left, IQuantityValue<TUnit> right) where TUnit : Enum
        {
            return left.CompareTo(right) > 0;
        }
    }
}
