using System;
using ObriTia.ImageHandling;
using SkiaSharp;

namespace BrariTia.NdtAssistant.ImageViewer.Skia
{
    /// <summary>
    /// Draws a histogram as bars over Width x Height pixels, bin 0 at the left, with bar heights on
    /// a logarithmic scale so that rare values stay visible next to the peak.
    /// </summary>
    public class HistogramRenderer
    {
        public int Width { get; set; }

        public int Height { get; set; }

        public Histogram? Histogram { get; set; }

        public void Paint(SKCanvas canvas)
        {
            canvas.Clear(SKColors.Transparent);
            var histogram = Histogram;
            if (histogram == null || histogram.Length == 0 || Width == 0 || Height == 0)
                return;

            var peak = 0;
            for (var i = 0; i < histogram.Length; i++)
                peak = Math.Max(peak, histogram[i]);
            if (peak == 0)
                return;

            using var paint = new SKPaint { Color = SKColors.White, IsAntialias = false };
            var binWidth = (float)Width / histogram.Length;
            var logPeak = Math.Log(1 + peak);
            for (var i = 0; i < histogram.Length; i++)
            {
                var barHeight = (float)(Height * Math.Log(1 + histogram[i]) / logPeak);
                canvas.DrawRect(i * binWidth, Height - barHeight, Math.Max(binWidth, 1f), barHeight, paint);
            }
        }
    }
}
