using ObriTia.ImageHandling.Primitives;

namespace ObriTia.ImageHandling
{
    /// <summary>
    /// Builds a histogram with the given number of bins, of the whole image or of a rectangle.
    /// </summary>
    public interface IHasHistogram
    {
        Histogram GetHistogram(int bins);

        Histogram GetHistogram(Rectangle rectangle, int resolution);
    }
}
