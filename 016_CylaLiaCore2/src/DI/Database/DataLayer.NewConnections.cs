/*
 * Hands out freshly opened connections to either SQL Server or SAP HANA, chosen by the connection
 * holder's database type, but only once the data layer info is initialized. Each returned
 * connection is open and belongs to the caller, while Dispose releases only the Connection
 * property.
 */
using Sap.Data.Hana;
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Database;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace CylaLia.Core2.DI.Database
{
    public partial class DataLayer
    {
        private partial class DataLayerInfo : IDisposable
        {
            public void Dispose()
            {
                // Without this check, disposing before a connection was assigned would throw a
                // NullReferenceException.
                if (Connection != null)
                {
                    Connection.Dispose();
                }
            }

            internal DbConnection CreateNewConnection()
            {
                // Fails before any connection is built, reporting the stored
                // ConnectionErrorMessage.
                if (!IsInitialized)
                    throw new DataLayerConnectionNotEstablischedException(ConnectionErrorMessage);
                // Every database type other than SQL falls through to HANA.
                if (ConnectionHolder.DbType == DatabaseType.SQL)
                {
                    return CreateNewSqlConnection();
                }
                else
                {
                    return CreateNewHanaConnection();
                }
            }

            private DbConnection CreateNewHanaConnection()
            {
                var cnn = new HanaConnection(ConnectionString);
                // Returned already open, so callers must not call Open again and must dispose it
                // themselves.
                cnn.Open();
                return cnn;
            }

            private DbConnection CreateNewSqlConnection()
            {
                var cnn = new SqlConnection(ConnectionString);
                cnn.Open();
                return cnn;
            }

            #region "Static"

            static DataLayerInfo()
            {
                // One lock object is shared by every DataLayerInfo instance, since a static
                // constructor runs once per type.
                _lock = new object();
            }

            #endregion "Static"
        }

        private partial class CredencialKey
        {
            private string serverName;
            private string companyName;

            /// <summary>
            /// Reads and writes serverName directly, with no validation.
            /// </summary>
            public string Server
            {
                get { return serverName; }
                set { serverName = value; }
            }
        }
    }
    
}
