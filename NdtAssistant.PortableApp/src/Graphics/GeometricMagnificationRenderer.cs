/*
 * Draws a side view of radiographic geometric magnification with SkiaSharp: the focal spot on the
 * left, the detector on the right, a workpiece between them and the beam fanning from spot to
 * detector. The layout is defined in a 1080×720 reference space and mapped to the real canvas
 * through one shared CanvasScaling, whose canvas size Render updates on every paint before the
 * draw helpers run. The workpiece position comes from the view model's FOD/FDD ratio, and the beam
 * height at the detector comes from its magnification. Two dimension lines label FDD and FOD.
 */
using SkiaSharp;
using SkiaSharp.Views.Forms;
using BrariTia.NdtAssistant.PortableApp.Views.GeometricCalculations;
using Xamarin.Forms;

namespace BrariTia.NdtAssistant.PortableApp.Graphics
{
  public class GeometricMagnificationRenderer
  {
    internal const float REF_WIDTH = 1080f;
    internal const float REF_HEIGHT = 720f;
    private const float FOCAL_SPOT_X = 50f;
    private const float DETECTOR_X = 1075f;
    private const float OBJECT_H = 100f;
    private readonly GeometricMagnificationViewModel _viewModel;
    /// <summary>
    /// It starts as an identity scale; Render overwrites the canvas size on each paint, while the
    /// reference size stays 1080×720.
    /// </summary>
    private readonly CanvasScaling _scaling = new(REF_WIDTH, REF_HEIGHT, REF_WIDTH, REF_HEIGHT);
    private readonly SKPaint _black = new() { Color = Color.Black.ToSKColor() };
    private readonly SKPaint _axisStroke = new() { Color = Color.Black.ToSKColor(), TextSize = 24 };
    private readonly SKPaint _beamFill = new() { Color = Color.PaleVioletRed.ToSKColor(), Style = SKPaintStyle.Fill, IsAntialias = true };

    public GeometricMagnificationRenderer(GeometricMagnificationViewModel viewModel)
    {
      _viewModel = viewModel;
    }

    public void Render(object sender, SKPaintSurfaceEventArgs e)
    {
      SKCanvasView view = (SKCanvasView)sender;
      SKCanvas canvas = e.Surface.Canvas;

      _scaling.CanvasWidth = view.CanvasSize.Width;
      _scaling.CanvasHeight = view.CanvasSize.Height;

      // The axis line width is 2 reference units scaled vertically, for example 1.5 px on a canvas
      // 540 px tall.
      _axisStroke.StrokeWidth = _scaling.ScaleY(2);

      canvas.Clear();

      // The beam is filled first so that the outlines drawn after it appear on top.
      DrawBeam(canvas, _scaling);
      DrawFocalSpot(canvas, _scaling);
      DrawWorkpiece(canvas, _scaling);
      DrawDetector(canvas, _scaling);
      DrawFddAxis(canvas, _scaling);
      DrawFodAxis(canvas, _scaling);
    }

    private void DrawFocalSpot(SKCanvas c, CanvasScaling s)
    {
      var centerX = s.ScaleX(FOCAL_SPOT_X);
      var centerY = s.CanvasHeight / 2;
      var x1 = centerX - s.ScaleX(20);
      var x2 = centerX + s.ScaleX(20);
      var y1 = centerY - s.ScaleY(20);
      var y2 = centerY + s.ScaleY(20);
      c.DrawLine(x1, y1, x2, y2, _black);
      c.DrawLine(x2, y1, x1, y2, _black);
    }

    private void DrawWorkpiece(SKCanvas c, CanvasScaling s)
    {
      var fodToRefRelDistance = FodToRefRelDistance();

      var width = s.ScaleX(75);
      var height = s.ScaleY(OBJECT_H);
      // The workpiece is centred at the focal spot plus the FOD share of the spot-to-detector
      // distance. For example, FOD 500 and FDD 1000 put its centre at 50 + 512.5 = 562.5 reference
      // units.
      var x = (s.ScaleX(FOCAL_SPOT_X + fodToRefRelDistance)) - width / 2;
      var y = s.CanvasHeight / 2 - height / 2;
      c.DrawRect(x, y, width, height, _black);
    }

    private void DrawDetector(SKCanvas c, CanvasScaling s)
    {
      // The detector is a thin bar spanning the full canvas height.
      const float y = 0;
      var width = s.ScaleX(5);
      var height = s.CanvasHeight;
      var x = s.ScaleX(DETECTOR_X);
      c.DrawRect(x, y, width, height, _black);
    }

    private void DrawBeam(SKCanvas c, CanvasScaling s)
    {
      using SKPath path = new SKPath();
      // The beam height at the detector is the magnification times the workpiece height. A
      // magnification of 2 gives 200 reference units, which is 100 above and 100 below the centre
      // line.
      var h = (float)_viewModel.GeometricMagnification * OBJECT_H;
      var x = s.ScaleX(FOCAL_SPOT_X);
      var y = s.CanvasHeight / 2;
      path.MoveTo(x, y);
      x = s.ScaleX(DETECTOR_X);
      y -=  s.ScaleY(h / 2);
      path.LineTo(x, y);
      y +=  s.ScaleY(h);
      path.LineTo(x, y);
      x = s.ScaleX(FOCAL_SPOT_X);
      // The path returns to the focal spot centre, so the closed path is a triangle with its apex
      // at the spot.
      path.LineTo(x, s.CanvasHeight/2);
      path.Close();

      c.DrawPath(path, _beamFill);
    }

    private void DrawFddAxis(SKCanvas c, CanvasScaling s)
    {
      var focal_spotX = s.ScaleX(FOCAL_SPOT_X);
      var detectorX = s.ScaleX(DETECTOR_X);
      // The FDD line sits near the bottom at reference y 700, with 20-unit end ticks, and its
      // label baseline sits 30 units above the line.
      var y = s.ScaleY(700);
      var y2 = y;

      c.DrawLine(focal_spotX, y, detectorX, y2, _axisStroke);
      y -= s.ScaleY(10);
      y2 = y + s.ScaleY(20);
      c.DrawLine(focal_spotX, y, focal_spotX, y2, _axisStroke);
      c.DrawLine(detectorX, y, detectorX, y2, _axisStroke);

      string fddText = $"FDD={_viewModel.FocusDetectorDistanceInMilliMeters:F0}mm";
      y -= s.ScaleY(20);
      c.DrawText(fddText, focal_spotX, y, _axisStroke);
    }

    private void DrawFodAxis(SKCanvas c, CanvasScaling s)
    {
      var fodToRefDist = FodToRefRelDistance();
      var focal_spotX = s.ScaleX(FOCAL_SPOT_X);
      var offsetX = s.ScaleX(FOCAL_SPOT_X + fodToRefDist);
      // The FOD line sits at reference y 550 and ends at the workpiece centre, so it matches the
      // rectangle drawn by DrawWorkpiece.
      var y = s.ScaleY(550);
      var y2 = y;

      c.DrawLine(focal_spotX, y, offsetX, y2, _axisStroke);
      y -= s.ScaleY(10);
      y2 = y + s.ScaleY(20);
      c.DrawLine(focal_spotX, y, focal_spotX, y2, _axisStroke);
      c.DrawLine(offsetX, y, offsetX, y2, _axisStroke);

      string fodText = $"FOD={_viewModel.FocusObjectDistanceInMilliMeters:F0}mm";
      y -= s.ScaleY(20);
      c.DrawText(fodText, focal_spotX, y, _axisStroke);
    }

    private float FodToRefRelDistance()
    {
      // 1025 is the reference distance from the focal spot (50) to the detector (1075). When FOD
      // equals FDD, the workpiece lands at the detector.
      var totalDistanceInReferenceDomain = 1025f;
      return (float)_viewModel.FocusObjectDistanceInMilliMeters / (float)_viewModel.FocusDetectorDistanceInMilliMeters * totalDistanceInReferenceDomain;
    }


  }
}
