using System;
using System.Threading.Tasks;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using Xamarin.Forms;

namespace BrariTia.NdtAssistant.FileBrowser
{
    /// <summary>
    /// Lets the user pick a file in the file browser page. The result is the chosen file, or
    /// Success = false when the page is closed without a choice.
    /// </summary>
    public class FileBrowserPathProvider : IFilePickerProvider
    {
        private readonly FileBrowserPage _page;
        private readonly INavigationHandler _navigationHandler;
        private readonly INavigationEventProxy _navigationEventProxy;

        public FileBrowserPathProvider(FileBrowserPage page, INavigationHandler navigationHandler,
            INavigationEventProxy navigationEventProxy)
        {
            _page = page;
            _navigationHandler = navigationHandler;
            _navigationEventProxy = navigationEventProxy;
        }

        public async Task<OpenFileResult> PromptFilePath()
        {
            var result = new TaskCompletionSource<OpenFileResult>();
            await _navigationHandler.PushAsync(FileBrowserPage.Id);

            Page visual = _page.View;
            FileBrowserViewModel viewModel = _page.GetView().ViewModel;
            EventHandler<OpenFileResult> fileSelected = (_, selection) => result.TrySetResult(selection);
            EventHandler<Page> pageClosed = (_, page) =>
            {
                if (page == visual)
                    result.TrySetResult(new OpenFileResult { Success = false });
            };

            viewModel.FileSelected += fileSelected;
            _navigationEventProxy.PageClosed += pageClosed;
            try
            {
                OpenFileResult selection = await result.Task;
                // A chosen file closes the browser; a closed page is already gone.
                if (selection.Success)
                    await _navigationHandler.PopAsync();

                return selection;
            }
            finally
            {
                viewModel.FileSelected -= fileSelected;
                _navigationEventProxy.PageClosed -= pageClosed;
            }
        }
    }
}
