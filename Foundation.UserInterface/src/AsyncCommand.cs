using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace BrariTia.NdtAssistant.Foundation.UserInterface
{
    /// <summary>
    /// A command that starts an asynchronous action and does not wait for it. It can always
    /// execute; an exception of the action is rethrown on the caller's context.
    /// </summary>
    public class AsyncCommand : ICommand
    {
        private readonly Func<object, Task> _execute;

        public AsyncCommand(Func<object, Task> execute)
        {
            _execute = execute;
        }

        public event EventHandler? CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object? parameter)
        {
            return true;
        }

        public async void Execute(object? parameter)
        {
            await _execute(parameter!);
        }
    }
}
