// Compile-only stand-in for Prism 5: Microsoft.Practices.Prism.Commands.DelegateCommand and DelegateCommand<T>.
using System;
using System.Windows.Input;

namespace Microsoft.Practices.Prism.Commands
{
    public abstract class DelegateCommandBase : ICommand
    {
        private readonly Action<object> execute;
        private readonly Func<object, bool> canExecute;

        protected DelegateCommandBase(Action<object> execute, Func<object, bool> canExecute)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
            this.canExecute = canExecute ?? (o => true);
        }

        public event EventHandler CanExecuteChanged;

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);

        bool ICommand.CanExecute(object parameter) => canExecute(parameter);

        void ICommand.Execute(object parameter) => execute(parameter);
    }

    public class DelegateCommand : DelegateCommandBase
    {
        public DelegateCommand(Action executeMethod) : this(executeMethod, () => true) { }

        /// <summary>
        /// Here and in DelegateCommand&lt;T&gt;, a null delegate fails only when the command runs,
        /// because each is wrapped in a lambda; Prism's constructors throw ArgumentNullException
        /// instead.
        /// </summary>
        public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod)
            : base(o => executeMethod(), o => canExecuteMethod()) { }

        public bool CanExecute() => ((ICommand)this).CanExecute(null);

        public void Execute() => ((ICommand)this).Execute(null);
    }

    public class DelegateCommand<T> : DelegateCommandBase
    {
        public DelegateCommand(Action<T> executeMethod) : this(executeMethod, o => true) { }

        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
            : base(o => executeMethod((T)o), o => canExecuteMethod((T)o)) { }

        public bool CanExecute(T parameter) => ((ICommand)this).CanExecute(parameter);

        public void Execute(T parameter) => ((ICommand)this).Execute(parameter);
    }
}
