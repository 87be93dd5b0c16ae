using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace BrariTia.NdtAssistant.Foundation.UserInterface
{
    /// <summary>
    /// A NotificationCommand that starts an asynchronous action and does not wait for it.
    /// </summary>
    public class AsyncNotificationCommand : NotificationCommand
    {
        public AsyncNotificationCommand(INotifyPropertyChanged owner, Func<object, Task> execute,
            Func<object, bool>? canExecute = null)
            : base(owner, async parameter => await execute(parameter), canExecute)
        {
        }
    }
}
