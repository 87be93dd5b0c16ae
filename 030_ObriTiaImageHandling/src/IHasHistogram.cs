namespace ObriTia.ImageHandling
{
    /// <summary>
    /// Builds a histogram with the given number of bins.
    /// </summary>
    public interface IHasHistogram
    {
        Histogram GetHistogram(int bins);
    }
}
