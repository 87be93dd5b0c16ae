/*
 * Manipulation modes for the touch manager; the image layer selects IsotropicScale.
 */
namespace BrariTia.NdtAssistant.ImageViewer.Controls.Touch
{
    internal enum TouchManipulationMode
    {
        None,
        PanOnly,
        IsotropicScale,
        AnisotropicScale,
        ScaleRotate,
        ScaleDualRotate
    }
}
