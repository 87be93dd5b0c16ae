using System.Collections.Generic;
using System.Threading.Tasks;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using Xamarin.Essentials;

namespace BrariTia.NdtAssistant.PortableApp
{
    /// <summary>
    /// Lets the user pick a TIFF file with the system's own file picker, not the in-app file
    /// browser. Success is false when the picker is closed without a choice.
    /// </summary>
    public class SystemTiffFilePicker : IFilePickerProvider
    {
        private static readonly FilePickerFileType TiffFiles = new FilePickerFileType(
            new Dictionary<DevicePlatform, IEnumerable<string>>
            {
                { DevicePlatform.Android, new[] { "image/tiff" } },
            });

        public async Task<OpenFileResult> PromptFilePath()
        {
            var file = await FilePicker.PickAsync(new PickOptions { FileTypes = TiffFiles });

            return file == null
                ? new OpenFileResult { Success = false }
                : new OpenFileResult { Success = true, Path = file.FullPath };
        }
    }
}
