/*
 * Opens the data layer's database connection, taking the SQL path or, for any other database type,
 * the HANA path. Before a HANA connect, an assembly-resolve handler is registered once per
 * process, guarded by a static flag; it loads the HANA client DLL from Program Files on first
 * demand and then unregisters itself. Connection failures surface as DataLayerConnectingException,
 * while timeout lookup reports failure as false.
 */
using CylaLia.Core2.DI;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.DI.Database.Exceptions;
using CylaLia.Core2.Connection;
using CylaLia.Core2.Exceptions;
using CylaLia.Core2;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Reflection;
using System;
using System.Reflection;
using System.IO;

namespace CylaLia.Core2.DI.Database
{
    public partial class DataLayer
    {
        private partial class DataLayerInfo : IDisposable
        {
            /// <summary>
            /// Reads both timeouts from the first row of the config table; any exception yields
            /// false, though connectionTimeout may already hold its read value.
            /// </summary>
            private bool GetTimeoutSettingsFromDatabase(out int connectionTimeout, out int commandTimeout)
            {
                // Out parameters must be set before the try, because the catch returns without
                // touching them.
                connectionTimeout = 0;
                commandTimeout = 0;

                try
                {
                    CTRecordset rs = QueryManager.CreateSAPRecordset(Token);
                    rs.DoQuery("Select \"U_ADOConnTimeout\",\"U_ADOCommandTimeout\" from \"@CT_PF_CONFIG\" ");
                    connectionTimeout = rs.Fields.Item(0).Value;
                    commandTimeout = rs.Fields.Item(1).Value;

                    return true;
                }
                catch
                {
                    return false;
                }
            }

            private bool InitializeDataLayer(string server, string companyDb, DatabaseType type, [NotLogged] string password, string userName)
            {
                try
                {
                    if (type == DatabaseType.SQL)
                    {
                        return CreateSqlConnection(server, companyDb, password, userName);
                    }
                    else
                    {
                        return CreateHanaConnection(server, companyDb, password, userName);
                    }
                }
                catch (Exception ex)
                {
                    // Wraps every failure from either path, keeping the original as the inner
                    // exception.
                    throw new DataLayerConnectingException(ex.Message, ex);
                }
            }

            private void LoadHanaAssemblyInRuntime()
            {
                // The static flag stays true after the handler removes itself, so the handler is
                // never registered again.
                if (DataLayer.HanaAssemblyLoaded)
                    return;

                AppDomain currentDomain = AppDomain.CurrentDomain;
                currentDomain.AssemblyResolve += new ResolveEventHandler(MyHandler);
                DataLayer.HanaAssemblyLoaded = true;
            }

            private static Assembly MyHandler(object sender, ResolveEventArgs args)
            {
                try
                {
                    // Matches by substring in three casings, so any requested assembly whose name
                    // contains one of them is served this DLL.
                    if (args.Name.Contains("HANA") || args.Name.Contains("Hana") || args.Name.Contains("hana"))
                    {
                        var assm = Assembly.LoadFrom(System.IO.Path.Combine(System.Environment.GetEnvironmentVariable("ProgramFiles"), @"sap\hdbclient\ado.net\v3.5\Sap.Data.Hana.v3.5.dll"));
                        var sad = AppDomain.CurrentDomain;
                        // Unhooks after a successful load; on failure the error is registered,
                        // null is returned and the handler stays attached.
                        sad.AssemblyResolve -= MyHandler;
                        return assm;
                    }

                    return null;
                }
                catch (Exception ex)
                {
                    ExceptionHandler.RegisterError(ex.Message, true);
                    return null;
                }
            }

            private bool CreateHanaConnection(string server, string companyDb, [NotLogged] string password, string userName)
            {
                // Registration must precede Connect so the HANA client can be resolved when it is
                // first requested.
                LoadHanaAssemblyInRuntime();
                this.Connect(server, companyDb, password, userName);
                return true;
            }
        }
    }
}
