/*
 * Lets the user drag out a rectangle while IsEnabled is true and passes it to
 * WindowSelectedCommand on release. The shared Default selection means that no drag is in
 * progress. A press starts a new RectangularTouchSelection, moves with the same touch id stretch
 * it, and a release with that id fires the command and resets to Default. Paint draws the active
 * rectangle as a translucent fill with a solid outline.
 */
using System;
using System.Windows.Input;
using SkiaSharp;
using BrariTia.NdtAssistant.ImageViewer.Controls.Touch;
using BrariTia.NdtAssistant.ImageViewer.Controls.Touch.Contracts;
using Xamarin.Forms;

namespace BrariTia.NdtAssistant.ImageViewer.CanvasLayers
{
    public class WindowLevelSelection : BindableObject, ITouchablePaintable
    {
        public static readonly BindableProperty IsEnabledProperty =
            BindableProperty.Create(nameof(IsEnabled), typeof(bool), typeof(WindowLevelSelection), null, BindingMode.TwoWay);

        public static readonly BindableProperty WindowSelectedCommandProperty =
            BindableProperty.Create(nameof(WindowSelectedCommand), typeof(ICommand), typeof(WindowLevelSelection), null, BindingMode.TwoWay);

        /// <summary>
        /// Sentinel compared by reference; Update is never called on it because moves require a
        /// non-Default selection.
        /// </summary>
        private static readonly RectangularTouchSelection Default = new RectangularTouchSelection(0, SKPoint.Empty);
        private RectangularTouchSelection _touchSelection;

        public WindowLevelSelection()
        {
            this._touchSelection = Default;
        }

        public bool IsEnabled
        {
            get => (bool)this.GetValue(IsEnabledProperty);
            set => this.SetValue(IsEnabledProperty, value);
        }

        public ICommand WindowSelectedCommand
        {
            get => (ICommand)this.GetValue(WindowSelectedCommandProperty);
            set => this.SetValue(WindowSelectedCommandProperty, value);
        }

        public bool HitTest(SKPoint location)
        {
            // While enabled, the layer claims every location, so all touches reach it wherever
            // they land.
            return this.IsEnabled;
        }

        public void ProcessTouchEvent(long id, TouchActionType type, SKPoint location)
        {
            if (!this.IsEnabled)
            {
                return;
            }

            switch (type)
            {
                // A second press during an active drag is ignored, and touches with another id
                // cannot move or finish it. Entered, Exited and Cancelled match no case, so a
                // cancelled drag stays active until that id is released.
                case TouchActionType.Pressed when this._touchSelection == Default:
                    this._touchSelection = new RectangularTouchSelection(id, location);
                    break;
                case TouchActionType.Moved when this._touchSelection != Default && this._touchSelection.Id == id:
                    this._touchSelection.Update(location);
                    break;
                case TouchActionType.Released when (this._touchSelection != Default) && this._touchSelection.Id == id:
                    // The rectangle is passed with its corners as the touches gave them, in the
                    // coordinates the events arrived in.
                    this.WindowSelectedCommand?.Execute(this._touchSelection.GetRect());
                    this._touchSelection = Default;
                    break;
            }
        }

        public void Paint(SKCanvas canvas)
        {
            using SKPaint fillBright = new SKPaint { Color = new SKColor(0xff, 0x80, 0x80, 0x9f) };
            using SKPaint strokeBright = new SKPaint() { Color = new SKColor(0xc8, 0x00, 0x00, 0xff), IsStroke = true };
            // Nothing is drawn while disabled or when no drag is in progress.
            if (this.IsEnabled && (this._touchSelection != Default))
            {
                canvas.DrawRect(this._touchSelection.GetRect(), fillBright);
                canvas.DrawRect(this._touchSelection.GetRect(), strokeBright);
            }
        }

        public event EventHandler<EventArgs> RepaintSuggested;
    }
}
