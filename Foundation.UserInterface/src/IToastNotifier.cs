using System;

namespace BrariTia.NdtAssistant.Foundation.UserInterface
{
    /// <summary>
    /// Shows a short message for the given time without interrupting the user.
    /// </summary>
    public interface IToastNotifier
    {
        void Notify(string message, TimeSpan duration);
    }
}
