using System.ComponentModel;
using System.Threading.Tasks;
using ObriTia.ImageHandling;

namespace BrariTia.NdtAssistant.FileBrowser.Contracts
{
    /// <summary>
    /// A thumbnail that is read only when LoadAsync is called; PropertyChanged tells when it is there.
    /// </summary>
    public interface ILazyLoadableThumbnail : INotifyPropertyChanged
    {
        bool IsLoaded { get; }

        IVCImageBuffer<uint> Thumbnail { get; }

        Task LoadAsync();
    }
}
