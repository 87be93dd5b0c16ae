/*
 * Declares DoubleToUshortConversion as a public class with no fields or methods.
 */
namespace ObriTia.ImageHandling.ImageOperations
{
    public class DoubleToUshortConversion
    {
    }
}
