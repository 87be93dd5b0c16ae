/*
 * Chooses whether a lookup table keeps or reverses its window ramp.
 */
namespace ObriTia.ImageHandling.ColorMapping
{
    public enum InversionMode
    {
        NotInverting,
        Inverting
    }
}
