/*
 * Prepares a connection's database access: it reads salt values from the database or from the
 * license service, gets credentials, brings up the data layer, and picks the ADO timeouts.
 * Initialization runs under the shared sync lock and records its outcome in IsInitialized and
 * ConnectionErrorMessage. On failure it stores the message before throwing the wrapped exception.
 */
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Database.Exceptions;
using CylaLia.License.Client;
using NLog;
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core2.DI.Database
{
    public partial class DataLayer
    {
        private partial class DataLayerInfo : IDisposable
        {
            private string GetSalt(string token, string tableName)
            {
                using (var recordset = QueryManager.CreateSAPRecordset(Token))
                {
                    // On HANA, tableName is read as a connection ID and the salt comes from that
                    // session's context. Other databases read it from a global temp table.
                    if (ConnectionHolder.DbType == DatabaseType.Hana)
                    {
                        long connectionId;
                        // If tableName is not numeric, TryParse leaves connectionId at 0 and the
                        // query filters on Connection_ID=0.
                        long.TryParse(tableName, out connectionId);
                        recordset.DoQuery($@"SELECT ""VALUE"" FROM M_SESSION_CONTEXT where ""KEY""='SALT' and Connection_ID={connectionId}");

                        return ((string)(recordset.Fields.Item(0).Value));
                    }
                    // Closing brackets are doubled so the name stays inside one bracketed
                    // identifier, e.g. "a]b" becomes [##a]]b].
                    recordset.DoQuery($"select * from [##{(tableName ?? string.Empty).Replace("]", "]]")}]");
                    return ((string)(recordset.Fields.Item(0).Value));
                }
            }

            private string GetSaltCloud(LicenseServiceClient licenseServiceClient, string name)
            {
                return CryptorEngine.Decrypt(licenseServiceClient.GetSaltCloud(name), "DECRYPTION_KEY_PLACEHOLDER", true);
            }

            private bool InitializeConnection(string token, string LicenceServer, string port, string server, string companyDb, DatabaseType type)
            {
                // Holding sync means concurrent calls cannot interleave their writes to
                // IsInitialized and ConnectionErrorMessage.
                lock (sync)
                {
                    try
                    {
                        logger.Debug($"Initializing Connection for token {token}");
                        var userCredentials = string.Empty;
                        var password = string.Empty;
                        // The returned array holds the password at index 0 and the user
                        // credentials at index 1.
                        var creditionals = GetCreditionals(token, LicenceServer, port, companyDb, server, type);
                        password = creditionals[0];
                        userCredentials = creditionals[1];
                        logger.Debug($"Connection parameters obrained for token {token}");
                        IsInitialized = InitializeDataLayer(server, companyDb, type, userCredentials, password);
                        logger.Debug($"Connection Initiazed sucessfully for token {token}");
                        ConnectionErrorMessage = "Connection Initiazed sucessfully";
                        return IsInitialized;
                    }
                    catch (Exception e)
                    {
                        // The failure state is set before rethrowing, so callers that catch the
                        // exception still see IsInitialized false and the cause.
                        IsInitialized = false;
                        ConnectionErrorMessage = e.Message;
                        logger.Error(e, $"Connection Initialization failed for token {token}");
                        throw new CouldNotInitializeIndirectDataLayerException(e.Message, e);
                    }
                }
            }
            private void GetTimeoutSettings(out int connectionTimeout, out int commandTimeout)
            {
                // Because && short-circuits, the database is queried only when the config flag is
                // set. If that lookup returns false, the defaults overwrite whatever it wrote.
                if (DataLayer.GetSettingsFromDtabaseConfig && GetTimeoutSettingsFromDatabase(out connectionTimeout, out commandTimeout))
                { }
                else
                {
                    connectionTimeout = DataLayer.DefaultADOConnetionTimeout;
                    commandTimeout = DataLayer.DefaultADOCommandTimeout;
                }
            }
        }
    }
}
