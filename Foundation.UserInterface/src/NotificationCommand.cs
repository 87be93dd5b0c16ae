using System;
using System.ComponentModel;
using System.Windows.Input;

namespace BrariTia.NdtAssistant.Foundation.UserInterface
{
    /// <summary>
    /// A command whose CanExecute is asked again whenever a property of its owner changes, so
    /// bound buttons follow the owner's state.
    /// </summary>
    public class NotificationCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Func<object, bool>? _canExecute;

        public NotificationCommand(INotifyPropertyChanged owner, Action<object> execute,
            Func<object, bool>? canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
            owner.PropertyChanged += (_, __) => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler? CanExecuteChanged;

        public bool CanExecute(object? parameter)
        {
            return _canExecute?.Invoke(parameter!) ?? true;
        }

        public void Execute(object? parameter)
        {
            _execute(parameter!);
        }
    }
}
