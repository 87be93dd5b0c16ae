/*
 * Browses the user's storage area. GoHome resolves the storage path to a root directory. GoTo,
 * also reached from the up and open commands, makes a directory current and refills Items with its
 * children. Each change to Items starts a thumbnail walk, and every GoTo first cancels the running
 * walk by swapping the shared cancellation source. Opening a file raises FileSelected with its
 * full path instead of navigating.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Threading;
using System.Threading.Tasks;
using BrariTia.NdtAssistant.FileBrowser.Contracts;
using BrariTia.NdtAssistant.Foundation;
using BrariTia.NdtAssistant.Foundation.Multiplatform.FileSystem;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using Xamarin.Forms;
using ICommand = System.Windows.Input.ICommand;

namespace BrariTia.NdtAssistant.FileBrowser
{
    public class FileBrowserViewModel : NotificationObject
    {
        /// <summary>
        /// Raised only from Open for file entries, with the entry's full path and Success always
        /// set to true.
        /// </summary>
        public event EventHandler<OpenFileResult> FileSelected;

        private readonly IFileSystemTreeFactory _treeFactory;
        private readonly ILogger _logger;

        /// <summary>
        /// Replaced on every GoTo. The CollectionChanged handler reads this field when each change
        /// arrives, so a thumbnail walk uses the token of the navigation current at that moment.
        /// </summary>
        private CancellationTokenSource _cts;

        private readonly string _storagePath;
        private IDirectory _currentDirectory;

        private bool _isLoading;

        #region Constructor

        public FileBrowserViewModel(IDispatcher dispatcher, 
                                    IFileSystemTreeFactory treeFactory,
                                    IStoragePathProvider storagePathProvider,
                                    ILogger logger)
        {
            _treeFactory = treeFactory;
            _logger = logger;
            _storagePath = storagePathProvider.GetUserStoragePath();
            _cts = new CancellationTokenSource();
            // Starts as a directory whose children function yields an empty array, so
            // CurrentDirectory is not null before the first GoHome or GoTo.
            _currentDirectory = new ConcreteFileSystemEntry.Directory(_ => { return new IFileSystemEntry[0]; });

            Items = new AtomicObservableCollection<IFileSystemEntry>(dispatcher);

            Items.CollectionChanged += async (_, __) => await LoadThumbnails(_cts.Token);

            UpCommand = new AsyncNotificationCommand(this, async _ => await GoUp(), _ => CanGoUp());
            GoHomeCommand = new AsyncCommand(_ => GoHome());
            OpenCommand = new AsyncCommand(async entry => await Open(entry));
        }

        #endregion

        #region Properties

        public IDirectory CurrentDirectory 
        {
            get => _currentDirectory;
            private set
            {
                _currentDirectory = value;
                OnPropertyChanged();
            }
        }

        public AtomicObservableCollection<IFileSystemEntry> Items { get; }

        public ICommand OpenCommand { get; }
        public ICommand UpCommand { get; }
        public ICommand GoHomeCommand { get; }

        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                _isLoading = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Methods

        public async Task GoHome()
        {
            try
            {
                var homeDir = await _treeFactory.GetRootEntry(_storagePath);
                await GoTo(homeDir);
            }
            catch(Exception exc)
            {
                _logger.LogError($"[{this.GetType().Name}] An error occurred creating home directory list {_storagePath}: {exc}");
            }
        }

        /// <summary>
        /// Cancels before disposing, so walks over the previous listing stop at their next image
        /// check. CurrentDirectory is published before its children are read.
        /// </summary>
        public async Task GoTo(IDirectory directory)
        {
            // Cancel loading thumbnails
            _cts.Cancel();
            _cts.Dispose();
            _cts = new CancellationTokenSource();

            CurrentDirectory = directory;

            // Errors are logged, not rethrown, and finally clears IsLoading on success and failure
            // alike.
            try
            {
                IsLoading = true;
                await LoadDirectoryList(directory);
            }
            catch(Exception e)
            {
                _logger.LogError($"[{this.GetType().Name}] An error occurred while enumerating directory {directory.FullPath}: {e}");
            }
            finally
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// Clears and refills Items through one modification scope, adding children in the order
        /// GetChildren returns them.
        /// </summary>
        private async Task LoadDirectoryList(IDirectory directory)
        {
            using (var scope = Items.EnterModificationScope())
            {
                scope.Items.Clear();

                foreach (var child in await directory.GetChildren())
                {
                    scope.Items.Add(child);
                }
            }
        }

        private async Task GoUp()
        {
            if (CanGoUp())
            {
                await GoTo(CurrentDirectory.Parent);
            }
        }

        /// <summary>
        /// True only when the parent is set and is not the directory itself, so a root that reports
        /// itself as its own parent disables the up command.
        /// </summary>
        private bool CanGoUp()
        {
            return CurrentDirectory.Parent != CurrentDirectory && CurrentDirectory?.Parent != null;
        }

        /// <summary>
        /// Takes the command parameter as an untyped object. Null and entries that are neither
        /// directories nor files are ignored, a directory is navigated into, and a file raises
        /// FileSelected.
        /// </summary>
        private async Task Open(object param)
        {
            if (param == null)
            {
                return;
            }

            if (param is IDirectory directory)
            {
                await GoTo(directory);
            }

            if (param is IFile file)
            {
                RaiseFileSelected(file.FullPath);
            }
        }

        /// <summary>
        /// Walks the live Items collection and checks cancellation only before each image, so a
        /// thumbnail load already running is not interrupted. Cancellation is logged as
        /// information, and any other error ends the walk.
        /// </summary>
        private async Task LoadThumbnails(CancellationToken cancellationToken)
        {
            try
            {
                foreach (var entry in Items)
                {
                    if (entry is IImageFile imageFile)
                    {
                        cancellationToken.ThrowIfCancellationRequested();
                        await imageFile.Thumbnail.LoadAsync();
                    }
                }
            }
            catch (OperationCanceledException)
            {
                _logger.LogInformation($"[{this.GetType().Name}] Loading thumbnails was cancelled.");
            }
            catch (Exception exc)
            {
                _logger.LogError($"[{this.GetType().Name}] An error occurred while loading thumbnails: {exc}");
            }
        }

        private void RaiseFileSelected(string path)
        {
            var args = new OpenFileResult
            {
                Path = path,
                Success = true
            };
            FileSelected?.Invoke(this, args);
        }

        #endregion
    }
}
