/*
 * Drives an image viewer: it opens a picked file, loads and renders it through the image view
 * facade on one shared render task, and publishes the rendered RGB buffer, histogram, color mapper
 * and window level to bindings. The facade's ImageRendered event feeds UpdateDisplayBuffer, which
 * records the source image, refreshes the histogram, swaps the view buffer on the main thread and
 * raises ImageInvalidated. Window level and inversion edits write into the current mapper and then
 * start a new render. ToolWidgetSwitcher holds one tool window per concrete type and toggles which
 * one is active, attaching this view model to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using SkiaSharp;
using ObriTia.ImageHandling;
using ObriTia.ImageHandling.Primitives;
using ObriTia.ImageHandling.Tiff;
using BrariTia.NdtAssistant.Foundation;
using BrariTia.NdtAssistant.Foundation.Async;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using BrariTia.NdtAssistant.Foundation.UserInterface.Async;
using BrariTia.NdtAssistant.ImageViewer.Backend;
using BrariTia.NdtAssistant.ImageViewer.Backend.Contracts;
using BrariTia.NdtAssistant.ImageViewer.Controls;
using BrariTia.NdtAssistant.ImageViewer.Controls.ToolOverlays;
using BrariTia.NdtAssistant.Localization;
using Xamarin.Forms;

namespace BrariTia.NdtAssistant.ImageViewer.Views
{
    public class ImageDisplayViewModel : NotificationObject
    {
        /// <summary>
        /// Milliseconds the mode toast stays visible in ToggleWindowingMode.
        /// </summary>
        private const int ModeHintDuration = 1000;
        private readonly IFilePickerProvider _fileProvider;
        private readonly IDispatcher _dispatcher;
        private readonly IImageViewFacade _imageViewFacade;
        private readonly ILogger _logger;
        private readonly ToolWidgetSwitcher _toolWidgetSwitcher;
        private readonly INotifier _notifier;
        private readonly IToastNotifier _toastNotifier;
        private readonly AppStrings _strings;
        /// <summary>
        /// Shared by loading, every re-render and both window level properties; exceptions it
        /// reports end up in NotifyExceptionOccured.
        /// </summary>
        private readonly NotifyingTask<object> _renderTask;
        private readonly HistogramUpdateHandler _histogramUpdateHandler;

        private readonly AsyncIntProperty<object> _windowLevelMax;
        private readonly AsyncIntProperty<object> _windowLevelMin;

        private bool _isLoading;
        /// <summary>
        /// A 0 by 0 buffer, so bindings see a non-null buffer before the first render arrives.
        /// </summary>
        private IVCImageBuffer<uint> _viewBuffer = new VCImageBuffer<uint>(0, 0);
        private Histogram _histogram;
        private bool _isWindowing;
        private SKMatrix _transformMatrix;
        /// <summary>
        /// Stays a NullImage until the first ImageRendered event; SetWindowLevelByImageArea reads
        /// its Width and Height.
        /// </summary>
        private IBaseImage _sourceImage = new NullImage();

        public ImageDisplayViewModel(IFilePickerProvider fileProvider, IDispatcher dispatcher,
            IImageViewFacade imageViewFacade, ColorMapperListFactory colorMapperListFactory, ILogger logger, 
            ToolWidgetSwitcher toolWidgetSwitcher, INotifier notifier, IToastNotifier toastNotifier, AppStrings strings)
        {
            _fileProvider = fileProvider;
            _dispatcher = dispatcher;
            _imageViewFacade = imageViewFacade;
            _logger = logger;
            _toolWidgetSwitcher = toolWidgetSwitcher;
            _notifier = notifier;
            _toastNotifier = toastNotifier;
            _strings = strings;
            _histogramUpdateHandler = new HistogramUpdateHandler();
            _renderTask = new NotifyingTask<object>(new object());

            ColorMappers = colorMapperListFactory.GetColorMappers();
            // Goes through the setter: if the first entry's mapper is already the facade's
            // instance it returns at once, otherwise it swaps the mapper and starts a render.
            // First throws if the factory returns an empty list.
            SelectedColorMapper = ColorMappers.First();

            _renderTask.ExceptionOccurred += (_, e) => NotifyExceptionOccured(e);
            _histogramUpdateHandler.HistogramChanged += (_, histogram) => Histogram = histogram;
            _imageViewFacade.ImageRendered += UpdateDisplayBuffer;

            // Both getters read the current mapper on every call, so they follow mapper swaps;
            // each setter edits one bound and re-renders.
            _windowLevelMax = new AsyncIntProperty<object>(_renderTask, 
                get: () => GetWindowLevel().Max,
                set: (value) => SetWindowLevelOnMapper(max: value));

            _windowLevelMin = new AsyncIntProperty<object>(_renderTask,
                get: () => GetWindowLevel().Min,
                set: (value) => SetWindowLevelOnMapper(min: value));

            OpenImageCommand = new AsyncCommand(async _ => await PickAndOpenImage());

            ShowToolWindowCommand = new NotificationCommand(this, toolWindowType =>
            {
                // The parameter must be a Type registered in the switcher, otherwise the
                // dictionary lookup in Toggle throws.
                _toolWidgetSwitcher.Toggle((Type)toolWindowType, this);
            });

            ToggleWindowingCommand = new NotificationCommand(this, _ => ToggleWindowingMode());

            // Executes only while windowing mode is on; the parameter is a rectangle in canvas
            // coordinates.
            SetWindowLevelByAreaCommand = new NotificationCommand(this, canvasArea => SetWindowLevelByArea((SKRect)canvasArea),
                _ => IsWindowing);

            InvertColorMapCommand = new NotificationCommand(this, _ => IsInverting = !IsInverting);
        }

        public ToolWidgetSwitcher WidgetSwitcher => _toolWidgetSwitcher;

        public IVCImageBuffer<uint> ViewBuffer
        {
            get => _viewBuffer;
            set
            {
                _viewBuffer = value;
                OnPropertyChanged();
            }
        }

        public IList<NamedValue<IColorMapper>> ColorMappers { get; }

        public NamedValue<IColorMapper> SelectedColorMapper
        {
            // Matches by runtime type, not by instance; Single throws if no entry, or more than
            // one, has the facade mapper's type.
            get => ColorMappers.Single(i => i.Value.GetType() == _imageViewFacade.ColorMapper.GetType());
            set
            {
                if (value.Value == _imageViewFacade.ColorMapper)
                    return;

                // Captured before the swap, because after the assignment the facade returns the
                // new mapper.
                var windowLevel = (_imageViewFacade.ColorMapper as IHasWindowLevel)?.WindowLevel;
                var isInverted = (_imageViewFacade.ColorMapper as IHasWindowLevel)?.IsInverted;

                _imageViewFacade.ColorMapper = value.Value;

                // Settings carry over only when both old and new mapper implement IHasWindowLevel;
                // for example, an inverted 100..3000 window stays 100..3000 and inverted after
                // switching.
                if (windowLevel != null && isInverted != null)
                {
                    if (_imageViewFacade.ColorMapper is IHasWindowLevel windowLevelMapper)
                    {
                        windowLevelMapper.WindowLevel = windowLevel.Value;
                        windowLevelMapper.IsInverted = isInverted.Value;
                    }
                }

                // The dependent properties read from the mapper, so they are re-raised after it
                // changes.
                OnPropertyChanged();
                OnPropertyChanged(nameof(WindowLevelMin));
                OnPropertyChanged(nameof(WindowLevelMax));
                OnPropertyChanged(nameof(IsInverting));
                _renderTask.Run(() => _imageViewFacade.Render());
            }
        }

        public Histogram Histogram
        {
            get => _histogram;
            set
            {
                _histogram = value;
                OnPropertyChanged();
            }
        }

        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                _isLoading = value;
                OnPropertyChanged();
            }
        }

        public bool IsWindowing
        {
            get => _isWindowing;
            set
            {
                _isWindowing = value;
                OnPropertyChanged();
            }
        }

        public bool IsInverting
        {
            // Mappers without a window level report false; the setter then leaves the mapper
            // unchanged but still notifies and re-renders.
            get => (_imageViewFacade.ColorMapper as IHasWindowLevel)?.IsInverted ?? false;
            set
            {
                if (_imageViewFacade.ColorMapper is IHasWindowLevel windowLevelMapper)
                    windowLevelMapper.IsInverted = value;
                OnPropertyChanged();
                _renderTask.Run(() => _imageViewFacade.Render());
            }
        }

        public int WindowLevelMin
        {
            get => _windowLevelMin.GetValue();
            set
            {
                // The value goes to _windowLevelMin, whose set delegate calls
                // SetWindowLevelOnMapper with only the min bound.
                _windowLevelMin.BeginSetValue(value);
                OnPropertyChanged();
            }
        }

        public int WindowLevelMax
        {
            get => _windowLevelMax.GetValue();
            set
            {
                _windowLevelMax.BeginSetValue(value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Maps image coordinates to canvas coordinates; SetWindowLevelByArea uses its inverse.
        /// </summary>
        public SKMatrix TransformMatrix
        {
            get => _transformMatrix;
            set
            {
                _transformMatrix = value;
                OnPropertyChanged();
            }
        }

        public event EventHandler ImageInvalidated;

        public ICommand OpenImageCommand { get; }
        public ICommand ShowToolWindowCommand { get; }
        public ICommand ToggleWindowingCommand { get; }
        public ICommand SetWindowLevelByAreaCommand { get; }
        public ICommand InvertColorMapCommand { get; }

        /// <summary>
        /// Runs on whichever thread the facade raises ImageRendered from. The buffer swap is
        /// marshalled to the main thread and waited on, so its change notification happens there
        /// before ImageInvalidated is raised; a reused buffer instance skips the swap but still
        /// requests a redraw.
        /// </summary>
        private void UpdateDisplayBuffer(object sender, ImageUpdatedEventArgs args)
        {
            _sourceImage = args.SourceImage;
            _histogramUpdateHandler.Update(args.SourceImage);
            if (args.RgbImage != ViewBuffer)
            {
                _dispatcher.InvokeOnMainThreadBlocking(() => { ViewBuffer = args.RgbImage; });
            }

            RaiseImageInvalidated();
        }

        private WindowLevel GetWindowLevel()
        {
            if (_imageViewFacade.ColorMapper is IHasWindowLevel windowLevelMapper)
            {
                return windowLevelMapper.WindowLevel;
            }

            // Mappers without a window level report the full 16-bit range.
            return WindowLevel.FullScale16Bit;
        }

        private void ToggleWindowingMode()
        {
            IsWindowing = !IsWindowing;

            TimeSpan duration = TimeSpan.FromMilliseconds(ModeHintDuration);
            if (IsWindowing)
            {
                _toastNotifier.Notify(_strings.WindowingModeToast, duration);
            }
            else
            {
                _toastNotifier.Notify(_strings.PanningModeToast, duration);
            }
        }

        private void SetWindowLevelOnMapper(int? min = null, int? max = null)
        {
            if (_imageViewFacade.ColorMapper is IHasWindowLevel mapper)
            {
                // WindowLevel is a value type (SelectedColorMapper lifts it to a nullable), so a
                // copy is edited and written back. A null argument keeps that bound: min 200 with
                // max null on 0..4095 gives 200..4095.
                var windowLevel = mapper.WindowLevel;
                windowLevel.Min = min ?? windowLevel.Min;
                windowLevel.Max = max ?? windowLevel.Max;
                mapper.WindowLevel = windowLevel;
            }

            // Renders even when the mapper has no window level.
            _renderTask.Run(() => _imageViewFacade.Render());
        }

        private void SetWindowLevelByArea(SKRect canvasArea)
        {
            // A non-invertible transform, such as a zero scale, makes the request a no-op.
            // Standardized reorders the edges when the mapping flips an axis.
            if (TransformMatrix.TryInvert(out SKMatrix matrix))
            {
                SetWindowLevelByImageArea(matrix.MapRect(canvasArea).Standardized);
            }
        }

        private void SetWindowLevelByImageArea(SKRect imageArea)
        {
            // Reads the field once, so bounds and histogram come from the same image even if
            // UpdateDisplayBuffer replaces it meanwhile.
            var imageSrc = _sourceImage;
            {
                // Clips the selection to the image bounds so the histogram region stays inside the
                // image.
                imageArea.Intersect(new SKRect(0, 0, imageSrc.Width, imageSrc.Height));

                if (imageSrc is IHasHistogram hasHistogram)
                {
                    // Edges are truncated toward zero, e.g. a left edge of 10.7 becomes pixel 10.
                    var imageRect = new ObriTia.ImageHandling.Primitives.Rectangle((int)imageArea.Left, (int)imageArea.Top,
                        (int)imageArea.Width, (int)imageArea.Height);

                    // Builds a 1023-bin histogram of the region and applies its auto level; images
                    // without IHasHistogram leave the window unchanged.
                    var autoLevel = hasHistogram.GetHistogram(imageRect, resolution: 1023).AutoLevel();
                    SetWindowLevelOnMapper(autoLevel.Min, autoLevel.Max);

                    // These bounds bypass the property setters, so bindings are told here.
                    OnPropertyChanged(nameof(WindowLevelMin));
                    OnPropertyChanged(nameof(WindowLevelMax));
                }
            }
        }

        private async Task PickAndOpenImage()
        {
            _logger.LogDebug($"[{GetType().Name}] Opening file picker.");
            OpenFileResult pickResult = await _fileProvider.PromptFilePath();
            _logger.LogDebug($"[{GetType().Name}] File picker closed.");
            // A cancelled or failed pick only logs.
            if(pickResult.Success)
                await OpenImage(pickResult.Path);
            else
            {
                _logger.LogDebug($"[{GetType().Name}] Selecting file was unsuccessful.");
            }
        }

        internal async Task OpenImage(string path)
        {
            IsLoading = true;
            // ImageRendered fires during Render, so _sourceImage holds the new image once this
            // await completes.
            await _renderTask.Run(async () =>
            {
                _logger.LogInformation($"[{GetType().Name}] Loading image file \"{path}\".");
                await _imageViewFacade.LoadImageFromFile(path);
                await _imageViewFacade.Render();
            });
            IsLoading = false;

            // Each newly opened image starts with an auto level over its whole area.
            SetWindowLevelByImageArea(new SKRect(0, 0, _sourceImage.Width, _sourceImage.Height));
        }

        private void NotifyExceptionOccured(Exception exception)
        {
            // These two exception types are shown to the user as an unsupported image; every
            // exception is logged, and an attached debugger breaks.
            if (exception is NotSupportedException or FormatException)
            {
                _notifier.Notify(_strings.UnsupportedImageTitle, _strings.UnsupportedImageMessage);
            }

            _logger.LogError($"[{GetType().Name}] A task threw an exception:\n" +
                             $"{exception.GetType().Name}:\n{exception}");

            if (System.Diagnostics.Debugger.IsAttached)
                System.Diagnostics.Debugger.Break();
        }

        private void RaiseImageInvalidated()
        {
            ImageInvalidated?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ToolWidgetSwitcher : NotificationObject
    {
        private ToolWindow _activeToolWindow;
        /// <summary>
        /// Keyed by runtime type; two windows of the same type make the constructor's Add throw.
        /// </summary>
        private readonly IDictionary<Type, ToolWindow> _toolWindows = new Dictionary<Type, ToolWindow>();

        public ToolWidgetSwitcher(IEnumerable<ToolWindow> toolWindows)
        {
            foreach (var toolWindow in toolWindows)
            {
                _toolWindows.Add(toolWindow.GetType(), toolWindow);
            }
        }

        public ToolWindow ActiveToolWindow
        {
            get => _activeToolWindow;
            set
            {
                _activeToolWindow = value;
                OnPropertyChanged();
            }
        }

        public void Toggle<TToolWindow>(ImageDisplayViewModel viewModel) where TToolWindow : ToolWindow
        {
            Toggle(typeof(TToolWindow), viewModel);
        }

        /// <summary>
        /// Selecting the active window's type closes it; any other type opens its registered
        /// window, and an unregistered type makes the indexer throw. The view model is assigned
        /// only when it differs from the one already attached.
        /// </summary>
        public void Toggle(Type toolWindowType, ImageDisplayViewModel viewModel)
        {
            if (ActiveToolWindow?.GetType() == toolWindowType)
            {
                ActiveToolWindow = null;
            }
            else
            {
                ActiveToolWindow = _toolWindows[toolWindowType];
                if (ActiveToolWindow.ViewModel != viewModel || toolWindowType == null)
                {
                    ActiveToolWindow.ViewModel = viewModel;
                }
            }
        }
    }
}
