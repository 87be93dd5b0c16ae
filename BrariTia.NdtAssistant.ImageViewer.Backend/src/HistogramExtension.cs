/*
 * Builds histograms of 16-bit images and derives a window level from a histogram by cutting off
 * about one percent of the total count at each end.
 */
using System;
using System.Linq;
using ObriTia.ImageHandling;
using ObriTia.ImageHandling.Primitives;

namespace BrariTia.NdtAssistant.ImageViewer.Backend
{
    public static class HistogramExtension
    {
        public static WindowLevel AutoLevel(this Histogram histogram)
        {
            var lowerCutLimit = 0.01f;
            var upperCutLimit = 0.01f;

            var histogramValues = histogram.AsArray();
            var bucketSum = histogramValues.Sum();

            var minFound = false;
            var maxFound = false;

            var minBucketSum = 0;
            var maxBucketSum = 0;

            // With a total of 10000 counts, minLimit is 100 and maxLimit is 9900, and the casts
            // truncate any fraction.
            var minLimit = (int) (bucketSum * lowerCutLimit);
            var maxLimit = (int) (bucketSum - bucketSum * upperCutLimit);

            var minValue = 0;
            var maxValue = histogram.EstimateOriginalValue(histogramValues.Length - 1);

            // Both sums add up the same bins. The window therefore starts at the first bin whose
            // running count exceeds minLimit and ends at the first bin whose running count exceeds
            // maxLimit, and EstimateOriginalValue turns each bin back into a pixel value. If every
            // count is zero, neither limit is ever exceeded, so the defaults are returned: 0 and
            // the last bin's value.
            for (var i = 0; i < histogramValues.Length; i++)
            {
                if (!minFound)
                {
                    minBucketSum += histogram[i];
                    if (minBucketSum > minLimit)
                    {
                        minFound = true;
                        minValue = histogram.EstimateOriginalValue(i);
                    }
                }

                if (!maxFound)
                {
                    maxBucketSum += histogram[i];
                    if (maxBucketSum > maxLimit)
                    {
                        maxFound = true;
                        maxValue = histogram.EstimateOriginalValue(i);
                    }
                }

                if (maxFound && minFound) break;
            }


            return new WindowLevel {Min = minValue, Max = maxValue};
        }

        /// <summary>
        /// Covers the whole image. Any image that is not an Image16Slim raises an
        /// ArgumentException.
        /// </summary>
        public static Histogram GetHistogram(this IHasHistogram image, int nbins, int lineIncrement)
        {
            if (image is Image16Slim image16)
            {
                return new Histogram(
                    image16.GetBuffer(),
                    new Rectangle(0, 0, image16.Width, image16.Height),
                    nbins,
                    lineIncrement);
            }

            throw new ArgumentException("Image must be 16 bit image.");
        }

        /// <summary>
        /// Works like the overload above, but only over the given rectangle, which is passed to
        /// Histogram as it is.
        /// </summary>
        public static Histogram GetHistogram(this IHasHistogram image, Rectangle rectangle, int nbins, int lineIncrement)
        {
            if (image is Image16Slim image16)
            {
                return new Histogram(image16.GetBuffer(), rectangle, nbins, lineIncrement);
            }

            throw new ArgumentException("Image must be 16 bit image.");
        }
    }
}
