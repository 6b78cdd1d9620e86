/*
 * Connects the model to the AppEngine company service and signs employees in once it is connected.
 * Connect runs Disconnect, then sets Status to Connecting under _lock and starts InternalConnect
 * on a worker task. InternalConnect picks the login call from the detected server version, checks
 * the licence and the plugin version against this assembly, then hands ConnectedToDatabase to the
 * UI thread. ExecEmplConnect authenticates an employee and runs EmployeeConnected off the UI
 * thread, which loads the column layout, publishes it as an application resource and applies the
 * auto-logout and label settings. Failures are caught in place rather than rethrown.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Reflection;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Net.Http;
using CylaLia.PDC.UI.Resources.Translations;
using CylaLia.PDC.Data.Helpers;
using NLog;
using System.Runtime.CompilerServices;
using CylaLia.PDC.Data.Model.AppEngine;
using CylaLia.PDC.Data.Model.ColumnManager;
using Newtonsoft.Json.Linq;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;
using CylaLia.PDC.Data.Configurations;

namespace CylaLia.PDC.Data.Model
{
    public partial class BaseModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Runs as async void, so callers cannot await it; anything thrown is handled by the catch
        /// blocks here. A non-PasswordBox argument fails the cast and ends in the outer catch.
        /// </summary>
        private async void ExecEmplConnect(object pas)
        {
            try
            {
                if (Status != AppStatus.Connected)
                    { logger.Log(LogLevel.Warn, Translations.YouAreNotConnected); return; }

                // The box is cleared straight after reading, so the typed password is gone from
                // the control whether or not authentication succeeds.
                var password = ((PasswordBox)pas).Password;
                ((PasswordBox)pas).Password = string.Empty;

                int empID; string firstName; string lastName;

                if (StandardAutheticationMechanism(password, out empID, out firstName, out lastName))
                {
                    // IsLoadingData and RCPVisible are reset to false only in the catch blocks
                    // below, when the background logon fails.
                    IsLoadingData = true;

                    logger.Log(LogLevel.Info, string.Format(Translations.UserLogon, empID, $"{firstName} {lastName}"));
                    // The panel model is created before the background task starts, because
                    // EmployeeConnected calls Initialize and GetCustomQuery on it.
                    EmployeeModel = new EmployeePanelModel(this, empID, firstName, lastName);

                    // Failures inside the lambda are caught inside it, so the awaited task does
                    // not fault and the outer catches never see them.
                    await Task.Run(() =>
                    {
                        try
                        {
                            EmployeeConnected($"{firstName} {lastName}", empID);
                        }
                        catch (AggregateException ex)
                        {
                            // Blocking .Result calls wrap server errors in AggregateException, so
                            // the inner exception is logged when there is one, as it carries the
                            // real message.
                            if (ex.InnerException != null)
                            {
                                logger.LogException(LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                            }
                            else
                            {
                                logger.LogException(LogLevel.Error, ex.Message, ex);
                            }
                            IsLoadingData = false;
                            RCPVisible = false;
                        }
                        catch (Exception ex)
                        {
                            IsLoadingData = false;
                            RCPVisible = false;
                            logger.Log(LogLevel.Error, ex.Message, ex);
                        }
                    
                    });
                }
                else
                    logger.Log(LogLevel.Warn, Translations.UsernamePasswodMissmatch);
            }
            catch (AggregateException ex)
            {
                if (ex.InnerException != null)
                {
                    logger.LogException(LogLevel.Error,  ex.InnerException.Message, ex.InnerException);
                }
                else
                {
                    logger.LogException(LogLevel.Error, ex.Message, ex);
                }
               
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, ex.Message, ex);
            }
        }

        /// <summary>
        /// Reads the employee's saved layout and form-setting flag from OHEM and builds a new
        /// ColumnManager from them. If no row comes back, First fails, the error is logged and
        /// CManager keeps its previous value. CanChange is true only when the flag is the string
        /// "Y" in any case; a null or non-string value gives false, because of the as cast.
        /// </summary>
        private void InitializeColumnManager(int emplID)
        {

            try
            {
                dynamic user = AppEngineClient.Commands.GetQueryResult<dynamic>($"SELECT \"U_PDC_XML\", \"U_PDC_FrmSett\" FROM \"OHEM\" WHERE \"empID\" = {emplID}").Result;
                string userLayout = user.First.U_PDC_XML.Value;
                dynamic configData = user.First.U_PDC_FrmSett.Value;

                CManager = new ColumnManager.ColumnManager(userLayout);
                CManager.CanChange = string.Equals(configData as string, "Y", StringComparison.InvariantCultureIgnoreCase);
                CManager.Refresch();
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, "InitializeColumnManager: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Order matters: Initialize must run before GetCustomQuery, and InitializeColumnManager
        /// before the resource registration, so that XAML bindings pick up the new CManager. An
        /// exception here propagates to the catch inside ExecEmplConnect's background task.
        /// </summary>
        private void EmployeeConnected(string Username, int emplID)
        {
            EmployeeID = emplID;
            EmployeeLogin = string.Empty;

            logger.Log(LogLevel.Info, string.Format(Translations.EmplConnected, Username));
            EmployeeModel.Initialize();

            
            // A non-empty custom query switches the panel into the resource view.
            IsRscView = !string.IsNullOrEmpty(EmployeeModel.GetCustomQuery());

            InitializeColumnManager(emplID);
            
            BW.Start();

            //Kolumny musz¹ byc zarejestrowane g³obalnie, tak aby XAML je widzia³ (bindy columii)
            if (Application.Current.Resources.Contains("ColumnManager"))
                Application.Current.Resources["ColumnManager"] = CManager;
            else
                Application.Current.Resources.Add("ColumnManager", CManager);

            RCPVisible = true;

            //Liczba sekund do automatycznego wylogowania, zale¿na od ustawieñ
            string logoutTimeSettings = AppEngineClient.Commands.GetQueryResult<dynamic>("SELECT \"U_PDCAL\" FROM \"@CT_PF_CONFIG\"")
                .Result.First.U_PDCAL.Value; 
            // SecondsToLogOut is static, so it is shared by every EmployeePanelModel. An empty
            // setting gives 0; a non-numeric one makes int.Parse throw, which aborts the rest of
            // the logon. For example "60" gives 60.
            EmployeePanelModel.SecondsToLogOut = string.IsNullOrEmpty(logoutTimeSettings) ? 0 : int.Parse(logoutTimeSettings);
                    
            // The timer starts only above 20 seconds, so settings of 0 or 15 leave automatic
            // logout off.
            if (EmployeePanelModel.SecondsToLogOut > 20)
                EmployeeModel.InitAutoLogOutTimer();
                    
            UpdateTimes();
     
            LabelSettings labelSettings = new LabelSettings();
            labelSettings.EmplID = emplID;
            // A null or empty printer name is sent as an empty string.
            labelSettings.Printer = !string.IsNullOrEmpty(Configuration.SelectedPrinter) ? Configuration.SelectedPrinter : string.Empty;

            var setLabelSettingsResult = AppEngineClient.Commands.SetLabelSettings(labelSettings).Result;
            // The server answers with a JSON-encoded string, so success is the text Ok including
            // its quote characters. Any other answer is logged, but the logon still stands.
            if (setLabelSettingsResult != "\"Ok\"")
                logger.Log(LogLevel.Error, (string)setLabelSettingsResult);
        }

        /// <summary>
        /// The whole disconnect runs under _lock. If logging out throws, the catch logs it and
        /// Status keeps its previous value. RFID listening is stopped only when that model exists.
        /// </summary>
        private void Disconnect(object p)
        {
            lock (_lock)
            {
                try
                {
                    if (AppEngineClient.IsAuthenticated)
                        AppEngineClient.Commands.LogoutFromCompany().Wait();

                    RFIDModel?.StopListening();

                    Status = AppStatus.NotConnected;
                    logger.Log(LogLevel.Info, string.Format(Translations.NotConnected, ""));
                }
                catch (AggregateException ex)
                {
                    if (ex.InnerException != null)
                    {
                        logger.LogException(LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                    }
                    else
                    {
                        logger.LogException(LogLevel.Error, ex.Message, ex);
                    }
                }
                catch (Exception ex)
                {
                    logger.Log(LogLevel.Error, $"Disconnect problem: {ex.Message}", ex);
                }
            }
        }

        /// <summary>
        /// Returns as soon as the task is started; the outcome of the connection is reported later
        /// through Status.
        /// </summary>
        private void Connect(object p)
        {
            

            try
            {
                // Disconnect takes and releases _lock itself, so this call comes before this
                // method takes the lock.
                Disconnect(p);

                lock (_lock)
                {
                    Status = AppStatus.Connecting;

                    // Because InternalConnect is async void, this task completes at its first
                    // await, not when the connection attempt ends.
                    Task connectionTask = new Task(() =>
                    {
                        InternalConnect();
                    });
                    connectionTask.Start();
                }
            }
            catch (AggregateException ex)
            {
                if (ex.InnerException != null)
                {
                    logger.LogException(LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                }
                else
                {
                    logger.LogException(LogLevel.Error, ex.Message, ex);
                }
                
                Status = AppStatus.NotConnected;
            }
            catch (Exception ex)
            {
                Status = AppStatus.NotConnected;
                logger.Log(LogLevel.Error, string.Format(Translations.NotConnected, ex.Message), ex);
            }
        }

        /// <summary>
        /// Every '.' and ',' becomes the current culture's decimal separator before parsing. With a
        /// ',' culture, "1.5" becomes "1,5" and parses as 1.5. Input such as "1,234.5" turns into
        /// two separators and falls back to defaultValue. A null value makes Regex.Replace throw.
        /// </summary>
        public static double GetDouble(string value, double defaultValue)
        {
            value = Regex.Replace(value, @"[.,]", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

            double result;

            //Spróbuj z CurrentCulture, en-US i invariant, jeœli ¿aden nie zadzia³a ustaw defaultValue
            if (!Double.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out result) &&
                !Double.TryParse(value, NumberStyles.Any, CultureInfo.GetCultureInfo("en-US"), out result) &&
                !Double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out result))
                result = defaultValue;

            return result;
        }

        /// <summary>
        /// Runs on a pool thread and blocks on .Result for each server call; all of its failures
        /// end in the catches below with Status set to NotConnected.
        /// </summary>
        private async void InternalConnect()
        {
            try
            {
                logger.Log(LogLevel.Info, string.Format(Translations.ConnectingTo, Configuration.Company));

                bool resultLogin = false;

                var getAEVersionResult = false;

                // If fetching or checking the AppEngine version fails in any way, the old login
                // protocol is assumed.
                try
                {
                    getAEVersionResult = IsNewAE( AppEngineClient.Commands.GetAEVersion().Result);
                    if (getAEVersionResult)
                        Configuration.IsOldAE = false;
                    else
                        Configuration.IsOldAE = true;
                }
                catch
                {
                    Configuration.IsOldAE = true;
                }

                // The old protocol also needs the SQL server name; the new one takes only company,
                // user name and password.
                if (!Configuration.IsOldAE)
                    resultLogin = AppEngineClient.Commands.LoginToCompany(Configuration.Company, Configuration.UserName, Configuration.Password).Result;
                else
                    resultLogin = AppEngineClient.Commands.LoginToCompany(Configuration.SQLServer, Configuration.Company, Configuration.UserName, Configuration.Password).Result;

                if (resultLogin)
                {
                    // The database name is stored before the licence check, so it is set even when
                    // the licence is missing.
                    Configuration.DatabaseName = AppEngineClient.Commands.GetDBName().Result;
                    if (!HasLicence())
                    {
                        Status = AppStatus.NotConnected;
                        throw new Exception(Translations.NoLicenceAssigned);
                    }

                    // Status becomes Connected before the version checks; a later version error
                    // throws, and the catch then sets NotConnected.
                    Status = AppStatus.Connected;

                    #region getVersion

                    string pluginVersion = AppEngineClient.Commands.GetPluginVersion().Result;
                    string pdcVersion = ProductInformationModel.GetAssemblyAttribute<AssemblyFileVersionAttribute>().Version;

                    logger.Log(LogLevel.Info, string.Format("{2}: {0}. {3}: {1}", pdcVersion, pluginVersion, Translations.PDCVersion, Translations.PDCPluginVersion));

                    #endregion

                    logger.Log(LogLevel.Info, string.Format(Translations.Connected, Configuration.Company));

                    // Checked after logging, so an empty plugin version still appears in the log
                    // before the error.
                    if (string.IsNullOrEmpty(pluginVersion))
                        throw new Exception("Problem with getting Plugin Version");

                    Version versionLocal = new Version(pdcVersion);
                    Version versionServer = new Version(pluginVersion);

                    int compare = versionLocal.CompareTo(versionServer);

                    if (compare > 0)
                    {
                        throw new Exception(string.Format(Translations.LessPluginVersion, pluginVersion, pdcVersion));
                    }
                    else if (compare < 0)
                    {
                        // Invoke<Task> runs the dialog on the UI thread and returns its task to
                        // await. A Yes answer opens the launchpad download page, and the exception
                        // below is thrown whatever the answer, so the connection never completes.
                        await Application.Current.Dispatcher.Invoke<Task>(async () =>
                        {
                            if (await MainWindow.GlobalWindow.ShowMessageYesNoDialog(string.Empty, Translations.ForceUpdatePDC, MainWindow.GlobalWindow))
                            {
                                Process.Start($"{AppEngineClient.HttpClient.BaseAddress.ToString()}webcontent/launchpad/Index.html#/plugin/cylalia.appengine.pdc&Download");
                            }
                        });

                        throw new Exception(Translations.ForceUpdatePDC);
                    }

                    //Pobierz ustawienia PDC
                    var logoutTimeSettings = AppEngineClient.Commands.GetAllPDCSettings().Result;

                    Configuration.DBServerType = AppEngineClient.Commands.GetDBType().Result;
                    // The HANA flag comes from comparing the server type name with dst_HANADB,
                    // ignoring case.
                    Configuration.IsHana = Configuration.DBServerType.Equals("dst_HANADB", StringComparison.InvariantCultureIgnoreCase);
                    // Awaiting the dispatcher operation resumes only after ConnectedToDatabase has
                    // run on the UI thread.
                    await MainWindow.GlobalWindow.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        ConnectedToDatabase();
                    }));
                }
                else
                {
                    // Reached when login returns false without throwing.
                    Status = AppStatus.NotConnected;
                    logger.Log(LogLevel.Info, String.Format(Translations.NotConnected, Configuration.Company));
                }
            }
            catch (AggregateException ex)
            {
                if (ex.InnerException != null)
                {
                    logger.LogException(LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                }
                else
                {
                    logger.LogException(LogLevel.Error, ex.Message, ex);
                }
           
                Status = AppStatus.NotConnected;
            }
            catch (Exception ex)
            {
                // Reports the innermost exception's message, which here is often the one a .Result
                // call wrapped.
                string errMsg = BaseHelper.GetRootMessageFromException(ex);

                logger.Log(LogLevel.Error, string.Format(Translations.NotConnected, errMsg), ex);
                Status = AppStatus.NotConnected;
            }
        }
    }
}
