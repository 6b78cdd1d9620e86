/*
 * Adapts a parameterless action and an optional predicate to WPF's ICommand, ignoring the command
 * parameter.
 */
using System;
using System.Windows.Input;

namespace CylaLia.ServiceManager
{
	public class DelegateCommand : ICommand
	{
		public Action CommandAction { get; set; }
		public Func<bool> CanExecuteFunc { get; set; }

		public void Execute(object parameter)
		{
			CommandAction();
		}

		public bool CanExecute(object parameter)
		{
			return CanExecuteFunc == null || CanExecuteFunc();
		}

		/// <summary>
		/// The event is forwarded to CommandManager.RequerySuggested, so WPF re-queries CanExecute
		/// on its own input and focus events.
		/// </summary>
		public event EventHandler CanExecuteChanged
		{
			add { CommandManager.RequerySuggested += value; }
			remove { CommandManager.RequerySuggested -= value; }
		}
	}
}
