/*
 * Adapts a parameterless Action to WPF's ICommand, with a CanExecute answer fixed at construction.
 * Execute ignores the command parameter.
 */
using System;
using System.Windows.Input;

namespace ShareIxneren.Cmds.WPF
{
    public class CommandHandler : ICommand
    {
        private Action _action;
        private bool _canExecute;
        public CommandHandler(Action action, bool canExecute)
        {
            _action = action;
            _canExecute = canExecute;
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            _action();
        }
    }
}
