/*
 * Handles an RFID card read by looking up the employee with that card UID and, when exactly one
 * row matches, replacing the current employee panel and running the connect logic on a background
 * task. The rest of the file holds static references to the RFID model and pick-pack manager, and
 * static date format and decimal places settings whose setters raise a static property-changed
 * notification. It also queues time registry additions onto the main window's dispatcher.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;

using CylaLia.LogEmitter;
using CylaLia.PDC.Data.Model.AppEngine;
using CylaLia.PDC.Data.Model.PickAndPack;
using CylaLia.PDC.UI;
using CylaLia.RFIDBase;
using CylaLia.PDC.RFID.Model;
using NLog;

using DbParameter = System.Data.Common.DbParameter;

namespace CylaLia.PDC.Data.Model
{
    public partial class BaseModel : INotifyPropertyChanged
    {
        async void CurrentControler_RFIDReaded(object sender, RFIDEventArgs e)
        {
            // Card reads are ignored, with only a warning logged, unless the status is Connected.
            if(Status != AppStatus.Connected)
            {
                logger.Log(LogLevel.Warn, Resources.Translations.Translations.YouAreNotConnected);
                return;
            }
            String RFIDUID = e.RFIDUID;
            // Single quotes in the UID are doubled so the value stays inside the SQL string
            // literal, and a null UID becomes an empty string.
            dynamic result = AppEngineClient.Commands.GetQueryResult<dynamic>("SELECT \"U_PDC_LOGIN\", \"firstName\", \"lastName\", \"empID\", \"Active\" FROM \"OHEM\" WHERE \"U_PDC_RFID_UID\" = '" + (RFIDUID ?? string.Empty).Replace("'", "''") + "'").Result;
            // When no employee or more than one employee matches the UID, the read has no effect.
            if (result.Count == 1)
            {
                var firstName = result.First.firstName.Value;
                var lastName = result.First.lastName.Value;
                // The employee ID comes back as a string and is parsed here, outside the try block
                // below.
                int empID = int.Parse(result.First.empID.Value);
                // An inactive user only causes a warning, and the login still goes ahead.
                if (!String.Equals(result.First.Active.Value, "Y", StringComparison.InvariantCultureIgnoreCase))
                    logger.Log(LogLevel.Warn, Resources.Translations.Translations.UserIsNotActive);
                // When RCPVisible is set, the previous employee is disconnected before the new
                // panel model replaces it.
                if(RCPVisible)
                    EmployeeModel.DisconnectEmployee();
                EmployeeModel = new EmployeePanelModel(this, empID, firstName, lastName);
                await Task.Run(
                    () =>
                    {
                        // On failure, IsLoadingData and RCPVisible are cleared. For an
                        // AggregateException, its inner exception is logged when there is one.
                        try
                        {
                            EmployeeConnected(this, string.Format("{0} {1}", firstName, lastName), empID);
                        }
                        catch(AggregateException ex)
                        {
                            if(ex.InnerException != null)
                                logger.LogException(LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                            else
                                logger.LogException(LogLevel.Error, ex.Message, ex);
                            IsLoadingData = false;
                            RCPVisible = false;
                        }
                        catch(Exception ex)
                        {
                            IsLoadingData = false;
                            RCPVisible = false;
                            logger.Log(LogLevel.Error, ex.Message, ex);
                        }
                        return;
                    });
            }
        }


        internal static CylaLia.PDC.RFID.Model.RFIDModel RFIDModel { get; set; }
        internal static BasePickPackManager PickPackManager { get; set; }



        /// <summary>
        /// Each setter stores the value and then raises the static notification under the
        /// property's name.
        /// </summary>
        public static string DateFormat { get => _DateFormat; set { _DateFormat = value; OnStaticPropertyChanged("DateFormat"); } }
        public static int DecimalPlaces { get=>_DecimalPlaces; set { _DecimalPlaces = value; OnStaticPropertyChanged("DecimalPlaces"); } }

        internal void AdddedToSystem(TimeRegistryEntry entry, Tuple<string, string, int> selectedAltResource)
        {
            // BeginInvoke queues the work on the main window's dispatcher thread and returns
            // without waiting for it to run.
            MainWindow.GlobalWindow.Dispatcher.BeginInvoke(new Action<TimeRegistryEntry, Tuple<string, string, int>>((TimeRegistryEntry par, Tuple<string, string, int> par1) =>
            {
                AdddedToSystemThreadSave(par, par1);
            }), entry, selectedAltResource);
        }
    }
}
