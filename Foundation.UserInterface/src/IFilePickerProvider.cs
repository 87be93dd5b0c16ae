using System.Threading.Tasks;

namespace BrariTia.NdtAssistant.Foundation.UserInterface
{
    /// <summary>
    /// Lets the user choose a file; the result says whether one was chosen and its path.
    /// </summary>
    public interface IFilePickerProvider
    {
        Task<OpenFileResult> PromptFilePath();
    }
}
