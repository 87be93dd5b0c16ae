/*
 * Holds two pixel arrays, accArr and argArr, in one struct.
 */
namespace ObriTia.ImageHandling.ImageArithmetic
{
    internal struct ThreadLocals<T> where T : struct
    {
        public T[] accArr;
        public T[] argArr;
    }
}
