/*
 * Maps each supported integer sample type to its largest value, widened to long, so callers can
 * scale samples of any of these types against a single number.
 */
using System;
using System.Runtime.CompilerServices;

namespace ObriTia.ImageHandling.GenericArithmetic
{
    public static class GenericMath
    {
        public static long GetMaxValue<T>() where T : struct, IConvertible
        {
            if (typeof(T) == typeof(byte))
                return byte.MaxValue;
            if (typeof(T) == typeof(short))
                return short.MaxValue;
            if (typeof(T) == typeof(ushort))
                return ushort.MaxValue;
            if (typeof(T) == typeof(int))
                return int.MaxValue;
            if (typeof(T) == typeof(uint))
                return uint.MaxValue;
            if (typeof(T) == typeof(long))
                return long.MaxValue;

            // Every other type ends here, including sbyte, ulong, float and double, even though
            // each of them meets the struct and IConvertible constraint.
            throw new InvalidOperationException($"Operation is not supported on {typeof(T).Name}");
        }
    }
}
