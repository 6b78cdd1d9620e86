/*
 * Connects the model to the AppEngine service, logs an employee on by password, and loads that
 * employee's panel, column layout and label settings. Connect first runs Disconnect and then
 * starts InternalConnect on a background task; both methods take the shared _lock so a logout and
 * a new connect do not interleave. Employee logon goes ahead only when Status is Connected: the
 * password is checked, an EmployeePanelModel is built, and EmployeeConnected then runs off the UI
 * thread. Failures are logged instead of rethrown, and an AggregateException logs its inner
 * exception when it has one.
 */
using CylaLia.PDC.Data.Configurations;
using CylaLia.PDC.Data.Model.AppEngine;
using CylaLia.PDC.Data.Model.ColumnManager;
using CylaLia.PDC.RFID.Model;
using CylaLia.PDC.UI.Resources.Translations;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;

namespace CylaLia.PDC.Data.Model
{
    public partial class BaseModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The argument must be a PasswordBox, and any other type makes the cast throw into the
        /// outer catch. The method is async void, so callers cannot await it, and the inner task
        /// catches its own exceptions.
        /// </summary>
        private async void ExecEmplConnect(object pas)
        {
            try
            {
                if (Status != AppStatus.Connected)
                {
                    logger.Log(LogLevel.Warn, Translations.YouAreNotConnected);
                    return;
                }
                // The box is cleared right after it is read, so the typed password does not stay
                // in the control whether or not authentication succeeds.
                string password = ((PasswordBox)pas).Password;
                ((PasswordBox)pas).Password = string.Empty;
                if (StandardAutheticationMechanism(password, out int empID, out string firstName, out string lastName))
                {
                    // This file clears IsLoadingData only in the two failure paths of the task
                    // below.
                    IsLoadingData = true;
                    logger.Log(LogLevel.Info, string.Format(Translations.UserLogon, empID, $"{firstName} {lastName}"));
                    // EmployeeModel must be set before the task starts, because EmployeeConnected
                    // calls its Initialize and GetCustomQuery.
                    EmployeeModel = new EmployeePanelModel(this, empID, firstName, lastName);

                    #region Employee Connect
                    await Task.Run(() =>
                    {
                        try
                        {
                            EmployeeConnected($"{firstName} {lastName}", empID);
                        }
                        catch (AggregateException a)
                        {
                            if (a.InnerException != null)
                            {
                                logger.LogException(LogLevel.Error, a.InnerException.Message, a.InnerException);
                            }
                            else
                            {
                                logger.LogException(LogLevel.Error, a.Message, a);
                            }
                            // Resetting these flags keeps a failed logon from leaving the panel
                            // shown in a loading state.
                            IsLoadingData = false;
                            RCPVisible = false;
                        }
                        catch (Exception c)
                        {
                            IsLoadingData = false;
                            RCPVisible = false;
                            logger.Log(LogLevel.Error, c.Message, c);
                        }
                    });
                    #endregion
                }
                else
                {
                    logger.Log(LogLevel.Warn, Translations.UsernamePasswodMissmatch);
                }
            }
            catch (AggregateException a)
            {
                if (a.InnerException != null)
                {
                    logger.LogException(LogLevel.Error, a.InnerException.Message, a.InnerException);
                }
                else
                {
                    logger.LogException(LogLevel.Error, a.Message, a);
                }
            }
            catch (Exception e)
            {
                logger.Log(LogLevel.Error, e.Message, e);
            }
        }
        /// <summary>
        /// Reads the layout XML and the settings flag from the employee's OHEM row and blocks on
        /// the query. If no row comes back, First throws and the error is only logged, so CManager
        /// keeps whatever it held before.
        /// </summary>
        private void InitializeColumnManager(int emplID)
        {
            try
            {
                var result = AppEngineClient.Commands.GetQueryResult<dynamic>($"SELECT \"U_PDC_XML\", \"U_PDC_FrmSett\" FROM \"OHEM\" WHERE \"empID\" = {emplID}").Result;
                string xml = result.First.U_PDC_XML.Value;
                var canChange = result.First.U_PDC_FrmSett.Value;
                CManager = new ColumnManager.ColumnManager(xml);
                // CanChange is true only for "Y" in any case, so "y" gives true, while "N" or a
                // non-string value, which becomes null through the as cast, gives false.
                CManager.CanChange = string.Equals(canChange as string, "Y", StringComparison.InvariantCultureIgnoreCase);

                CManager.Refresch();
            }
            catch (Exception e)
            {
                logger.Log(LogLevel.Error, "InitializeColumnManager: " + e.Message, e);
            }
        }
        /// <summary>
        /// Runs on the background task and blocks on each AppEngine query in turn. Its steps depend
        /// on order: the panel is initialized before IsRscView reads its custom query, and the
        /// column manager is built before it is published to the resources.
        /// </summary>
        private void EmployeeConnected(string Username, int emplID)
        {
            EmployeeID = emplID;
            EmployeeLogin = string.Empty;
            logger.Log(LogLevel.Info, string.Format(Translations.EmplConnected, Username));
            EmployeeModel.Initialize();
            IsRscView = !string.IsNullOrEmpty(EmployeeModel.GetCustomQuery());
            InitializeColumnManager(emplID);
            BW.Start();
            // The indexer replaces an existing entry, whereas Add would throw on a duplicate key,
            // so a second logon swaps in the new CManager.
            if (Application.Current.Resources.Contains("ColumnManager"))
            {
                Application.Current.Resources["ColumnManager"] = CManager;
            }
            else
            {
                Application.Current.Resources.Add("ColumnManager", CManager);
            }
            RCPVisible = true;

            string secondsToLogOut = AppEngineClient.Commands.GetQueryResult<dynamic>("SELECT \"U_PDCAL\" FROM \"@CT_PF_CONFIG\"").Result.First.U_PDCAL.Value;
            // An empty or null setting gives 0. A non-numeric value makes int.Parse throw, which
            // the calling task catches.
            EmployeePanelModel.SecondsToLogOut = string.IsNullOrEmpty(secondsToLogOut) ? 0 : int.Parse(secondsToLogOut);
            // The timer starts only above 20 seconds. For example, 30 starts it, while 20 or 0
            // leaves auto-logout off.
            if (EmployeePanelModel.SecondsToLogOut > 20)
            {
                EmployeeModel.InitAutoLogOutTimer();
            }

            UpdateTimes();

            var labelSetting = new LabelSettings();
            labelSetting.EmplID = emplID;
            // With no printer selected, Printer becomes an empty string, never null.
            labelSetting.Printer = !string.IsNullOrEmpty(Configuration.SelectedPrinter) ? Configuration.SelectedPrinter : string.Empty;

            dynamic result = AppEngineClient.Commands.SetLabelSettings(labelSetting).Result;
            // The service answers with a JSON-quoted string, so only the literal "Ok" with its
            // quotes counts as success, and any other reply is logged as an error.
            if (result != "\"Ok\"") logger.Log(LogLevel.Error, (string)result);
        }
        /// <summary>
        /// Status becomes NotConnected even when no session was authenticated. If LogoutFromCompany
        /// throws, the catch runs before RFID listening stops or Status changes.
        /// </summary>
        private void Disconnect(object p)
        {
            lock (_lock)
            {
                try
                {
                    if (AppEngineClient.IsAuthenticated) AppEngineClient.Commands.LogoutFromCompany().Wait();
                    RFIDModel?.StopListening();
                    Status = AppStatus.NotConnected;
                    logger.Log(LogLevel.Info, string.Format(Translations.NotConnected, ""));
                }
                catch (AggregateException a)
                {
                    if (a.InnerException != null)
                    {
                        logger.LogException(LogLevel.Error, a.InnerException.Message, a.InnerException);
                    }
                    else
                    {
                        logger.LogException(LogLevel.Error, a.Message, a);
                    }
                }
                catch (Exception e)
                {
                    logger.Log(LogLevel.Error, $"Disconnect problem: {e.Message}", e);
                }
            }
        }
        /// <summary>
        /// Disconnect takes _lock by itself and is called before this lock is taken. The task is
        /// started but not awaited, so exceptions inside InternalConnect never reach these catch
        /// blocks.
        /// </summary>
        private void Connect(object p)
        {
            try
            {
                Disconnect(p);
                lock (_lock)
                {
                    Status = AppStatus.Connecting;
                    Task t = new Task(() =>
                    {
                        InternalConnect();
                    });
                    t.Start();
                }
            }
            catch (AggregateException a)
            {
                if (a.InnerException != null)
                {
                    logger.LogException(LogLevel.Error, a.InnerException.Message, a.InnerException);
                }
                else
                {
                    logger.LogException(LogLevel.Error, a.Message, a);
                }
                Status = AppStatus.NotConnected;
            }
            catch (Exception c)
            {
                Status = AppStatus.NotConnected;
                logger.Log(LogLevel.Error, string.Format(Translations.NotConnected, c.Message), c);
            }
        }

        #region TryParseMethods
        /// <summary>
        /// Replaces each '.' and ',' with the current decimal separator, then parses with the
        /// current culture, then en-US, then the invariant culture, and falls back to defaultValue.
        /// Under de-DE, "1.5" becomes "1,5" and parses as 1.5. Under en-US, "1,234.5" becomes
        /// "1.234.5", which no culture accepts, so defaultValue is returned. A null value makes
        /// Regex.Replace throw.
        /// </summary>
        public static double GetDouble(string value, double defaultValue)
        {
            value = Regex.Replace(value, @"[.,]", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

            if (!double.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out double result))
            {
                if (!double.TryParse(value, NumberStyles.Any, CultureInfo.GetCultureInfo("en-US"), out result))
                {
                    if (!double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out result))
                    {
                        result = defaultValue;
                    }
                }
            }
            return result;
        }
        #endregion
    }

}
