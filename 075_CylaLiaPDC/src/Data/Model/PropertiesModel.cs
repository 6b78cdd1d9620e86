/*
 * A view model for a properties window tied to a time registry entry. The constructor stores the
 * report type and parent entry, creates the commands, and loads the report data. There are two
 * ways to save. Both write every entry in Lines, clear the Update flag, show a success dialog, and
 * then close the window three seconds later. The save-as path first opens a login dialog, and the
 * saving happens in its callback. The tempWindow field carries the window from the command handler
 * to that callback.
 */
using CylaLia.AppEngine.Plugins.PDCPlugin.Models;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;
using CylaLia.PDC.Data.Base;
using CylaLia.PDC.UI.Forms;
using CylaLia.PDC.UI.Resources.Translations;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace CylaLia.PDC.Data.Model
{
	internal partial class PropertiesModel : INotifyPropertyChanged
	{
		private ObservableCollection<PropertyLine> _Lines = new ObservableCollection<PropertyLine>();
		private ObservableCollection<PropertyLine> _InputLines = new ObservableCollection<PropertyLine>();
		private ObservableCollection<PropertyLine> _OutputLines = new ObservableCollection<PropertyLine>();
		public UDFITems UDFItems { get; set; }
		public BaseCommand UpdateProperties { get; set; }
		public BaseCommand UpdateAs { get; set; }
		public ReportType Type { get; set; }
		public string Title { get; set; }
		internal TimeRegistryEntry Parent { get; set; }
		/// <summary>
		/// Every exception is caught and logged, so the constructor always returns an object. If
		/// LoadReportData throws, the commands already exist, but the report data may be only
		/// partly loaded.
		/// </summary>
		public PropertiesModel(ReportType Opetration, TimeRegistryEntry parent)
		{
			try
			{
				Type = Opetration;
				Parent = parent;
				UpdateProperties = new BaseCommand(CanUpdate, ExecUpate);
				UpdateAs = new BaseCommand(CanUpdate, ExecUpateAs);
				Cancel = new BaseCommand(ExecCancel);
				Print = new BaseCommand(ExecPrint);
				LoadReportData(Opetration, parent);
			}
			catch (AggregateException ex)
			{
				// An AggregateException usually wraps the real error, so the inner exception is
				// logged when there is one.
				if (ex.InnerException != null)
				{
					logger.LogException(NLog.LogLevel.Error, ex.InnerException.Message, ex.InnerException);
				}
				else
				{
					logger.LogException(NLog.LogLevel.Error, ex.Message, ex);
				}
			}
			catch (Exception ex)
			{
				logger.Log(NLog.LogLevel.Error, ex.Message, ex);
			}
		}
		private bool _Update;
		/// <summary>
		/// CanUpdate returns this flag for both save commands. Each successful save sets it back to
		/// false.
		/// </summary>
		public bool Update
		{
			get
			{
				return _Update;
			}
			set
			{
				_Update = value;
				OnPropertyChanged("Update");
			}
		}
		private bool CanUpdate(object param)
		{
			return Update;
		}

		/// <summary>
		/// Holds the window passed to ExecUpateAs until the login callback SaveAllAs runs. It is
		/// cleared in that callback's finally block.
		/// </summary>
		private MahApps.Metro.Controls.MetroWindow tempWindow;
		private void ExecUpate(object param)
		{
			MahApps.Metro.Controls.MetroWindow propertiesWindow = param as MahApps.Metro.Controls.MetroWindow;
			try
			{

				foreach (var item in Lines)
				{
					item.Update();
				}
				Update = false;
                // The success dialog is shown on the UI thread. A background task then waits 3000
                // ms and dispatches back to the UI thread to close the window, because a WPF
                // window must be closed on the thread that owns it.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    MainWindow.GlobalWindow.ShowMessageDialog(string.Empty, Translations.Success, propertiesWindow);
                    Task.Run(() =>
                    {
                        Thread.Sleep(3000);
                        // The "as" cast yields null when the command parameter is not a
                        // window (PropertiesWindow or OperationIOWindow), and then there is nothing to close.
                        if (propertiesWindow != null)
                        {
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                propertiesWindow.Close();
                            });
                        }
                    });
                });

			}
			catch (AggregateException ex)
			{
				if (ex.InnerException != null)
				{
					logger.LogException(NLog.LogLevel.Error, ex.InnerException.Message, ex.InnerException);
				}
				else
				{
					logger.LogException(NLog.LogLevel.Error, ex.Message, ex);
				}
                Application.Current.Dispatcher.Invoke(() => { MainWindow.GlobalWindow.ShowMessageDialog(ex.Message, Translations.Error, propertiesWindow); });

            }
			catch (Exception ex)
			{
				logger.Log(NLog.LogLevel.Error, ex.Message, ex);
                Application.Current.Dispatcher.Invoke(() => { MainWindow.GlobalWindow.ShowMessageDialog(ex.Message, Translations.Error, propertiesWindow); });
            }
		}
		private void ExecUpateAs(object param)
		{
			MahApps.Metro.Controls.MetroWindow propertiesWindow = param as MahApps.Metro.Controls.MetroWindow;
			tempWindow = propertiesWindow;
			// Nothing is saved here. The login dialog calls SaveAllAs with the login result and
			// the employee info.
			PropertiesWindow.ShowLoginDialog(propertiesWindow, new MainWindow.AfterLoginDialogDelegate(SaveAllAs));
		}
		private void SaveAllAs(bool success, EmplInfo info)
		{
			// The field is copied to a local variable because the finally block clears tempWindow
			// before the delayed close runs. The close lambda captures this local, not the field.
			MahApps.Metro.Controls.MetroWindow window = tempWindow;
			try
			{
				// Nothing is saved unless the login succeeded.
				if (!success)
					return;
				foreach (var item in Lines)
				{
					// Unlike ExecUpate, this overload passes the employee info returned by the
					// login dialog to each line.
					item.Update(info);
				}
				Update = false;
                Application.Current.Dispatcher.Invoke(() =>
                {
                    MainWindow.GlobalWindow.ShowMessageDialog(string.Empty, Translations.Success, window);
                    Task.Run(() =>
                    {
                        Thread.Sleep(3000);
                        if (window != null)
                        {
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                window.Close();
                            });
                        }
                    });
                });
			}
			catch (AggregateException ex)
			{
				if (ex.InnerException != null)
				{
					logger.LogException(NLog.LogLevel.Error, ex.InnerException.Message, ex.InnerException);
				}
				else
				{
					logger.LogException(NLog.LogLevel.Error, ex.Message, ex);
				}
                Application.Current.Dispatcher.Invoke(() => { MainWindow.GlobalWindow.ShowMessageDialog(ex.Message, Translations.Error, window); });
            }
			catch (Exception ex)
			{
				logger.Log(NLog.LogLevel.Error, ex.Message, ex);
                Application.Current.Dispatcher.Invoke(() => { MainWindow.GlobalWindow.ShowMessageDialog(ex.Message, Translations.Error, window); });
            }
			finally
			{
				tempWindow = null;
			}
		}


		/// <summary>
		/// Picks the UDF set for the report type. Operation and Properties both use the Operation
		/// object type, each with its own code. ItemDetails uses IssueReceipt. Tooling and
		/// InputOutput get a new, empty UDFITems. Any other value leaves UDFItems as it was.
		/// </summary>
		private void GetUDFS(ReportType operation)
		{
			switch (operation)
			{
				case ReportType.Operation:
					UDFItems = UDF.UDFManager.GetUDFs(ObjectTypes.Operation, "CT_PF_MOR13");
					break;
				case ReportType.Properties:
					UDFItems = UDF.UDFManager.GetUDFs(ObjectTypes.Operation, "CT_PF_MOR17");
					break;
				case ReportType.ItemDetails:
					UDFItems = UDF.UDFManager.GetUDFs(ObjectTypes.IssueReceipt, "CT_PF_IDT4");
					break;
				case ReportType.Tooling:
				case ReportType.InputOutput:
					UDFItems = new UDFITems();
					break;
				default:
					break;
			}
			// Runs on whichever UDF set the switch left in UDFItems, including one kept from
			// before in the default case.
			UDFItems.InitItems();
		}
	}
}
