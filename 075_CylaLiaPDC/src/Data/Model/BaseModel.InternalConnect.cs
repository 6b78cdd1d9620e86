/*
 * Connects the model to a company through AppEngineClient.Commands and records the outcome in
 * Status. It first probes the server version to choose which LoginToCompany overload to call.
 * After a successful login it reads the database name, checks the licence, compares the local
 * assembly file version with the server's plugin version, reads the database type and, for the
 * newer server, the current schema. Only when all of that passes does Status become Connected and
 * ConnectedToDatabase get queued on the main window's dispatcher. A refused login, or any
 * exception caught here, sets Status to NotConnected.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using CylaLia.LogEmitter;
using CylaLia.PDC.Data.Configurations;
using CylaLia.PDC.Data.Helpers;
using CylaLia.PDC.UI;
using CylaLia.PDC.UI.Resources.Translations;
using NLog;
using CylaLia.PDC.Data.Model.AppEngine;
using Application = System.Windows.Application;
using System.Windows.Threading;
using System.Windows.Controls;

namespace CylaLia.PDC.Data.Model
{
    public partial class BaseModel : INotifyPropertyChanged
    {
        private async void InternalConnect()
        {
            try
            {
                logger.Log(LogLevel.Info, string.Format(Translations.ConnectingTo, Configuration.Company));
                var loggedIn = false;
                try
                {
                    // If GetAEVersion throws, or IsNewAE rejects its result, IsOldAE becomes true.
                    // The catch below turns any probe failure into a fallback to the older login
                    // path instead of aborting the connect.
                    if (IsNewAE(AppEngineClient.Commands.GetAEVersion().Result))
                    {
                        Configuration.IsOldAE = false;
                    }
                    else
                    {
                        Configuration.IsOldAE = true;
                    }
                }
                catch
                {
                    Configuration.IsOldAE = true;
                }
                // The newer server logs in with company, user and password only; the older
                // overload also needs Configuration.SQLServer.
                if (!Configuration.IsOldAE)
                    loggedIn = AppEngineClient.Commands.LoginToCompany(Configuration.Company, Configuration.UserName, Configuration.Password).Result;
                else
                    loggedIn = AppEngineClient.Commands.LoginToCompany(Configuration.SQLServer, Configuration.Company, Configuration.UserName, Configuration.Password).Result;

                if (loggedIn)
                {
                    Configuration.DatabaseName = AppEngineClient.Commands.GetDBName().Result;
                    // The exception thrown here is caught by the general catch, which logs the
                    // missing-licence text as the reason for not connecting.
                    if (!this.HasLicence())
                    {
                        Status = AppStatus.NotConnected;
                        throw new Exception(Translations.NoLicenceAssigned);
                    }
                    var pluginVersion = AppEngineClient.Commands.GetPluginVersion().Result;
                    var pdcVersion = ProductInformationModel.GetAssemblyAttribute<System.Reflection.AssemblyFileVersionAttribute>().Version;
                    logger.Log(LogLevel.Info, $"{Translations.PDCVersion}: {pdcVersion}. {Translations.PDCPluginVersion}: {pluginVersion}");
                    logger.Log(LogLevel.Info, string.Format(Translations.Connected, Configuration.Company));

                    if(string.IsNullOrEmpty(pluginVersion))
                    {
                        throw new Exception("Problem with getting Plugin Version");
                    }
                    Version plV = new Version(pdcVersion);
                    Version serverPlV = new Version(pluginVersion);
                    int result = plV.CompareTo(serverPlV);
                    if (result > 0)
                    {
                        throw new Exception(string.Format(Translations.LessPluginVersion, pluginVersion, pdcVersion));
                    }
                    else if (result < 0)
                    {
                        // Shows the yes/no dialog on the UI thread and, if the user confirms,
                        // opens the download page under the client's base address. Either way, the
                        // exception below stops the connect.
                        await Application.Current.Dispatcher.Invoke(async () =>
                        {
                            if (await MainWindow.GlobalWindow.ShowMessageYesNoDialog(String.Empty, Translations.ForceUpdatePDC, MainWindow.GlobalWindow))
                            {
                                System.Diagnostics.Process.Start($"{AppEngineClient.HttpClient.BaseAddress.ToString()}webcontent/launchpad/Index.html#/plugin/cylalia.appengine.pdc&Download");
                            }
                        });
                        throw new Exception(Translations.ForceUpdatePDC);

                    }

                    Configuration.DBServerType = AppEngineClient.Commands.GetDBType().Result;
                    // The match is case-insensitive and checks for a substring, so any type string
                    // containing "HANA" selects the HANA schema query.
                    Configuration.IsHana = Configuration.DBServerType.IndexOf("HANA", StringComparison.InvariantCultureIgnoreCase) >= 0;
                    logger.Log(LogLevel.Info, $"DB Server Type: {Configuration.DBServerType}, IsHana: {Configuration.IsHana}");
                    if (!Configuration.IsOldAE)
                    {
                        // SchemaName is set only for the newer server. Both queries alias their
                        // result as CURRENT_SCHEMA, so the same member path reads the value from
                        // the first row.
                        if (Configuration.IsHana)
                            SchemaName = AppEngineClient.Commands.GetQueryResult<dynamic>("SELECT CURRENT_SCHEMA FROM dummy").Result.First.CURRENT_SCHEMA.Value;
                        else
                            SchemaName = AppEngineClient.Commands.GetQueryResult<dynamic>("SELECT DB_NAME() as CURRENT_SCHEMA").Result.First.CURRENT_SCHEMA.Value;
                    }
                    Status = AppStatus.Connected;

                    // ConnectedToDatabase is queued to the main window's dispatcher, and Status is
                    // already Connected by the time it runs.
                    await MainWindow.GlobalWindow.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        this.ConnectedToDatabase();
                    }));
                }
                else
                {
                    Status = AppStatus.NotConnected;
                    logger.Log(LogLevel.Info, string.Format(Translations.NotConnected, Configuration.Company));
                }
            }
            catch (AggregateException e)
            {
                // Blocking on Task.Result wraps failures in AggregateException, so the inner
                // exception's message is logged when there is one.
                if (e.InnerException != null)
                {
                    logger.LogException(LogLevel.Error, e.InnerException.Message, e.InnerException);
                }
                else
                {
                    logger.LogException(LogLevel.Error, e.Message, e);
                }
                Status = AppStatus.NotConnected;
            }
            catch (Exception e)
            {
                // The exceptions thrown above for the licence, plugin version and forced update
                // land here, as do any other non-aggregate exceptions. Their root message is
                // formatted into the NotConnected text.
                var msg = BaseHelper.GetRootMessageFromException(e);
                logger.Log(LogLevel.Error, string.Format(Translations.NotConnected, msg), e);
                Status = AppStatus.NotConnected;
            }
        }
    }
}
