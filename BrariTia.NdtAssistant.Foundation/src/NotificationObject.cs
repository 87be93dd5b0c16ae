using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace BrariTia.NdtAssistant.Foundation
{
    /// <summary>
    /// Base of view models: OnPropertyChanged raises PropertyChanged on the calling thread, without
    /// comparing values.
    /// </summary>
    public abstract class NotificationObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
