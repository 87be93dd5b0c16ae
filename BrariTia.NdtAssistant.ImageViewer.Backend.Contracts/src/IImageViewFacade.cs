/*
 * Declares asynchronous file loading and rendering, a settable color mapper, and an ImageRendered
 * event that carries ImageUpdatedEventArgs.
 */
using System.Threading.Tasks;

namespace BrariTia.NdtAssistant.ImageViewer.Backend.Contracts
{
    public interface IImageViewFacade
    {
        IColorMapper ColorMapper { get; set; }

        Task LoadImageFromFile(string path);

        Task Render();

        event System.EventHandler<ImageUpdatedEventArgs> ImageRendered;
    }
}
