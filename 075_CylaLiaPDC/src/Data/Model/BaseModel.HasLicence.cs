/*
 * Decides whether this terminal may run by reading the licence server host and port from the
 * configuration table, then asking that server whether this machine's hardware id and terminal
 * name are allowed.
 */
namespace CylaLia.PDC.Data.Model
{
    using CylaLia.PDC.Data.Model.AppEngine;

    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    public partial class BaseModel : INotifyPropertyChanged
    {
        private bool HasLicence()
        {
            // Result blocks until the query completes, and the two columns are then read from the
            // first returned row by name.
            dynamic data = AppEngineClient.Commands.GetQueryResult<dynamic>(@"SELECT
                                                                                            ""U_LicServer"",""U_LicSerPort"" 
                                                                                       FROM 
                                                                                            ""@CT_PF_CONFIG""").Result;
            string host = data.First.U_LicServer.Value;
            string port = data.First.U_LicSerPort.Value;

            global::CylaLia.License.Client.LicenseServiceWmsPdcClient proxy = new global::CylaLia.License.Client.LicenseServiceWmsPdcClient($"http://{host}:{port}");
            string newUniqueId = Configurations.HardwareKey.GetNewUniqueId();
            string terminalName = Configurations.HardwareKey.GetTerminalName();
            // The server's yes or no is returned to the caller as is.
            var result = proxy.IsUserAllowed(newUniqueId, terminalName, host);
            return result;
        }
    }
}
