using System.Windows;
using System.Windows.Input;

namespace CylaLia.ServiceManager
{
	/// <summary>
	/// Commands bound from the tray icon; each window is created on demand and closing it sets
	/// MainWindow back to null.
	/// </summary>
	public class NotifyIconViewModel
	{
		public ICommand ShowWindowCommand
		{
			get
			{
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
		/// Decides at read time, so the returned command reflects window state only when the
		/// binding reads the property.
		/// </summary>
		public ICommand ShowOrHideWindowCommand
		{
		    get
		    {
                if(Application.Current.MainWindow==null)
		        return new DelegateCommand
		        {
		            CanExecuteFunc= () => Application.Current.MainWindow==null,
		            CommandAction= () => {
                            Application.Current.MainWindow = new MainWindow();
                            Application.Current.MainWindow.Show();

            }
                    }; else
		            return new DelegateCommand
		            {
		                CommandAction = () => Application.Current.MainWindow.Close(),
		                CanExecuteFunc = () => Application.Current.MainWindow != null,
		            };

                
		    }
		}
		public ICommand HideWindowCommand
		{
			get
			{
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
				return new DelegateCommand { CommandAction = () => Application.Current.Shutdown() };
			}
		}
	}
}
