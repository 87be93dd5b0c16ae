using System;
using Xamarin.Forms;

namespace BrariTia.NdtAssistant.ImageViewer.Controls.Touch
{
    /// <summary>
    /// One stage of one finger's touch, at a location in the view's device-independent units.
    /// </summary>
    public class TouchActionEventArgs : EventArgs
    {
        public TouchActionEventArgs(long id, TouchActionType type, Point location, bool isInContact)
        {
            Id = id;
            Type = type;
            Location = location;
            IsInContact = isInContact;
        }

        public long Id { get; }

        public TouchActionType Type { get; }

        public Point Location { get; }

        public bool IsInContact { get; }
    }
}
