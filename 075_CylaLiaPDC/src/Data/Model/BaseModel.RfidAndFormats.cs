/*
 * Holds the static RFID and pick-and-pack references and the static date and decimal display
 * settings, and turns an RFID card read into a connected employee. A card read is ignored unless
 * the app is connected. Otherwise the handler looks up the employee by card UID, replaces
 * EmployeeModel and runs EmployeeConnected on a background task. AdddedToSystem hands its work to
 * the main window's UI dispatcher, and CheckConnectToLabel sets isConnectedToNorraZo from whether
 * a query succeeds.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Controls;
using NLog;
using CylaLia.AppEngine.Base.Infrastructure;
using System.ComponentModel;
using System.Windows.Threading;
using System.Windows;
using CylaLia.PDC.RFID.Model;
using CylaLia.PDC.Data.Model.PickAndPack;
using CylaLia.PDC.UI.Resources.Translations;
using CylaLia.PDC.Data.Model.AppEngine;

namespace CylaLia.PDC.Data.Model
{
	public partial class BaseModel : INotifyPropertyChanged
	{
		#region Propki

		internal static RFIDModel RFIDModel
		{
			get;
			set;
		}

		internal static BasePickPackManager PickPackManager
		{
			get;
			set;
		}

		private static string _DateFormat;
		public static string DateFormat
		{
			get { return _DateFormat; }
			// The static notification is raised on every set, even when the value is unchanged, so
			// static bindings refresh each time.
			set { _DateFormat = value; OnStaticPropertyChanged("DateFormat"); }
		}

		private static int _DecimalPlaces;
		public static int DecimalPlaces
		{
			get
			{
				return _DecimalPlaces;
			}

			set
			{
				_DecimalPlaces = value;
				OnStaticPropertyChanged("DecimalPlaces");
			}
		}

		#endregion

		internal void AdddedToSystem(TimeRegistryEntry entry,Tuple<string,string,int> selectedAltResource)
		{
            // BeginInvoke queues the call on the UI thread and returns at once, so the caller
            // never waits for AdddedToSystemThreadSave.
            MainWindow.GlobalWindow.Dispatcher.BeginInvoke((Action<TimeRegistryEntry, Tuple<string, string, int>>)((par,par1) =>
            {
                AdddedToSystemThreadSave(par,par1);
            }), entry, selectedAltResource);
		}

        private void CheckConnectToLabel()
        {
            try
            {
                // The result is discarded, so only whether the query succeeds matters; .Result
                // blocks, and any failure lands in the catch and clears the flag.
                var query = AppEngineClient.Commands.GetQueryResult<string>("SELECT * FROM \"@CT_LP_ETRG\"").Result;
                isConnectedToNorraZo = true;
            }
            catch
            {
                isConnectedToNorraZo = false;
            }
        }

        private async void CurrentControler_RFIDReaded(object sender, CylaLia.RFIDBase.RFIDEventArgs e)
        {
            if (Status != AppStatus.Connected)
            {
                logger.Log(LogLevel.Warn, UI.Resources.Translations.Translations.YouAreNotConnected);
                return;
            }
            var rfidUID = e.RFIDUID;

            // Single quotes are doubled so the UID stays inside the SQL literal, e.g. a'b becomes
            // a''b; a null UID is sent as an empty string.
            dynamic employeesResult = AppEngineClient.Commands.GetQueryResult<object>("SELECT \"U_PDC_LOGIN\", \"firstName\", \"lastName\", \"empID\", \"Active\" FROM \"OHEM\" WHERE \"U_PDC_RFID_UID\" = '" + (rfidUID ?? string.Empty).Replace("'", "''") + "'").Result;

            // Only exactly one match connects anyone; zero or several matches end the handler
            // without a log entry.
            if (employeesResult.Count == 1)
            {
                dynamic firstName = employeesResult.First.firstName.Value;
                dynamic lastName = employeesResult.First.lastName.Value;
                dynamic empID = int.Parse(employeesResult.First.empID.Value);

                // An inactive employee still gets connected; the code only logs a warning.
                if (!string.Equals(employeesResult.First.Active.Value, "Y", StringComparison.InvariantCultureIgnoreCase))
                    logger.Log(LogLevel.Warn, UI.Resources.Translations.Translations.UserIsNotActive);

                // When the panel is visible, the current employee is disconnected before the model
                // is replaced.
                if (RCPVisible)
                    EmployeeModel.DisconnectEmployee();

                EmployeeModel = new EmployeePanelModel(this,
                        empID,
                        firstName,
                        lastName);
                // EmployeeConnected runs off the UI thread; on failure the loading flag is cleared
                // and the panel is hidden so the UI is not left waiting.
                await System.Threading.Tasks.Task.Run(
                    () =>
                    {
                        try
                        {
                           EmployeeConnected(string.Format("{0} {1}", firstName, lastName), empID);
                        }
                        catch (AggregateException axc)
                        {
                            if (axc.InnerException != null)
                                logger.LogException(NLog.LogLevel.Error, axc.InnerException.Message, axc.InnerException);
                            else
                                logger.LogException(NLog.LogLevel.Error, axc.Message, axc);
                            IsLoadingData = false;
                            RCPVisible = false;

                        }
                        catch (Exception ex)
                        {

                            IsLoadingData = false;
                            RCPVisible = false;
                            logger.Log(NLog.LogLevel.Error, ex.Message, ex);

                        }


                    });
            }
        }

}
}
