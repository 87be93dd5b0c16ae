/*
 * Declares a static class with no members, distinct from the generic VCImageBuffer<T> type.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using ObriTia.ImageHandling.ImageOperations;

namespace ObriTia.ImageHandling.ImageArithmetic
{
    public static class VCImageBuffer
    {
    }
}
