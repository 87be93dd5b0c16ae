/*
 * Lets callers read and change an object's window level and inversion flag.
 */
using ObriTia.ImageHandling;

namespace BrariTia.NdtAssistant.ImageViewer.Backend.Contracts
{
    public interface IHasWindowLevel
    {
        WindowLevel WindowLevel { get; set; }

        bool IsInverted { get; set; }
    }
}
