/*
 * Supplies tray-icon commands as DelegateCommand instances that create and show, close, or exit
 * through Application.Current.MainWindow. Each property getter builds a new command on every read,
 * and CanExecute for the show and hide commands follows whether a main window is currently set.
 */
using System.Windows;
using System.Windows.Input;

namespace CylaLia.ServiceManager
{
	public class NotifyIconViewModel
	{
		public ICommand ShowWindowCommand
		{
			get
			{
				// Executable only while no main window exists, so a second window is not created.
				return new DelegateCommand
				{
					CanExecuteFunc = () => Application.Current.MainWindow == null,
					CommandAction = () =>
                                {
                                    Application.Current.MainWindow = new MainWindow();
					    Application.Current.MainWindow.Show();
					}
				};
			}
		}
		/// <summary>
		/// Decides at execution time, so the returned command shows or hides the window
		/// according to its state when the command runs.
		/// </summary>
		public ICommand ShowOrHideWindowCommand
		{
		    get
		    {
                // Both branches build a command with the same run-time check, so the branch taken
                // here does not change behaviour.
                if(Application.Current.MainWindow==null)
		        return new DelegateCommand
		        {
		            CanExecuteFunc= () => true,
		            CommandAction= () => {
                            if (Application.Current.MainWindow != null) { Application.Current.MainWindow.Close(); return; }
                            Application.Current.MainWindow = new MainWindow();
                            Application.Current.MainWindow.Show();

            }
                    }; else
		            return new DelegateCommand
		            {
		                CommandAction = () => { if (Application.Current.MainWindow != null) Application.Current.MainWindow.Close(); else { Application.Current.MainWindow = new MainWindow(); Application.Current.MainWindow.Show(); } },
		                CanExecuteFunc = () => true,
		            };

                
		    }
		}
		public ICommand HideWindowCommand
		{
			get
			{
				// CanExecute guards the Close call against a missing main window.
				return new DelegateCommand
				{
				    CommandAction = () => Application.Current.MainWindow.Close(),
				    CanExecuteFunc = () => Application.Current.MainWindow != null,
                };
			}
		}
		public ICommand ExitApplicationCommand
		{
			get
			{
				// No predicate is set, so CanExecute always returns true.
				return new DelegateCommand { CommandAction = () => Application.Current.Shutdown() };
			}
		}
	}
}
