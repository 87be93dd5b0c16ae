/*
 * Maps coordinates from a fixed reference size to the actual canvas size, separately per axis. For
 * example, with a canvas 540 wide and a reference width of 1080, ScaleX(100) gives 50.
 */
namespace BrariTia.NdtAssistant.PortableApp.Graphics
{
  public class CanvasScaling
  {
    public CanvasScaling(float canvasWidth, float canvasHeight, float referenceWidth, float referenceHeight)
    {
      CanvasWidth = canvasWidth;
      CanvasHeight = canvasHeight;
      ReferenceWidth = referenceWidth;
      ReferenceHeight = referenceHeight;
    }

    public float CanvasWidth { get;  set; }

    public float CanvasHeight { get;  set; }

    public float ReferenceWidth { get;  set; }

    public float ReferenceHeight { get;  set; }

    public float ScaleX(float value)
    {
      return value * CanvasWidth / ReferenceWidth;
    }

    public float ScaleY(float value)
    {
      return value * CanvasHeight / ReferenceHeight;
    }
  }
}
