/*
 * Wraps an action and an optional predicate as a WPF ICommand whose enabled state is re-queried
 * through CommandManager.
 */
using System;

namespace CylaLia.PDC.Data.Base
{
    using System.Windows.Input;
    public class BaseCommand : ICommand
    {
        private Predicate<object> _canExecute;
        private Action<object> _executeAction;
        public BaseCommand(Action<object> action) : this(null, action)
        {

        }
        public BaseCommand(Predicate<object> canExecute,
                       Action<object> action)
        {
            _canExecute = canExecute;
            _executeAction = action;
        }
        /// <summary>
        /// A null predicate means the command can always execute.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (_canExecute == null)
            {
                return true;
            }
            else
            {
                return _canExecute(parameter);
            }
        }
        /// <summary>
        /// Forwarding to CommandManager.RequerySuggested lets WPF re-evaluate CanExecute on its own
        /// triggers, so no code here raises the event.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }
        /// <summary>
        /// A null action turns Execute into a no-op instead of throwing.
        /// </summary>
        public void Execute(object parameter)
        {
            if (_executeAction != null)
            {
                _executeAction(parameter);
            }
        }

        BaseCommand yesAcceptBatch;
        public BaseCommand(BaseCommand yesAcceptBatch)
        {
            this.yesAcceptBatch = yesAcceptBatch;
        }
    }
}
