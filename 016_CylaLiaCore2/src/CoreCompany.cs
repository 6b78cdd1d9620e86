using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.Exceptions;
using CylaLia.Core2.Tools;
using NLog;

namespace CylaLia.Core2
{
    /// <summary>
    /// Holds login details, connects through the connection factory and records the database type
    /// for the data layer.
    /// </summary>
    public class CoreCompany : ICredentials
    {
        private static readonly Logger _connectionLog;

        public CoreCompany(ICredentials credentials)
        {
            // The supplied credentials fill this instance's properties.
            credentials.Populate(this);
        }

        static CoreCompany()
        {
            _connectionLog = LogManager.GetLogger("Connection");
        }

        public CoreCompany() {}
        public string Token { get; private set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public string CT_LicenceServer { get; set; }

        public string SAP_LicenceServer { get; set; }

        public string SLDServer { get; set; }

        public string Server { get; set; }

        public string CompanyDB { get; set; }

        public BoDataServerTypes ServerType { get; set; }

        public BoSuppLangs Language { get; set; }

        /// <summary>
        /// Returns the licence server address. The base implementation returns an empty string.
        /// </summary>
        /// <returns></returns>
        public virtual string GetCT_LicenceServer()
        {
            string returnValue = string.Empty;
            return returnValue;
        }

        /// <summary>
        /// Connects to company based on data in parameters.
        /// </summary>
        /// <returns>Result of connection</returns>
        public virtual Result Connect()
        {
            Result result;
            
            try
            {
                // Token is still unset here on a first connect; it is only assigned after a
                // successful Connect call.
                _connectionLog.Debug(string.Format("{0}-CoreCompany:Connecting()", Token));

                // Obtain connection factory
                var factory = CylaLiaBaseLayer.Loader.GetConnectionFactory();

                // Initialize connection
                factory.InitializeCompany();

                // Set connection into the connection manager
                ConnectionManager.SetConnection(factory.Token, factory);

                // Get company
                var sboCompany = factory.GetCompany();

                // Set credentials into the conneciton
                factory.SetCredentials(this);

                // Reflection - get the type of the company
                var companyType = sboCompany.GetType();
                // Obtain connect method
                var connectMethod = companyType.GetMethod("Connect", new[] { typeof(ICredentials) });

                // Invoke connect method
                var response = (int?)connectMethod?.Invoke(sboCompany, new object[] { this });

                // Result is OK
                if ((int)response == 0)
                {
                    // Set token to the connection
                    Token = factory.Token;

                    // Any server type other than dst_HANADB is recorded as MsSql, so DbType must
                    // be set before later data access relies on it.
                    ConnectionHolder.DbType = ServerType == BoDataServerTypes.dst_HANADB ? DatabaseType.Hana : DatabaseType.SQL;

                    // Only when no licence server was set does the virtual GetCT_LicenceServer
                    // supply one; an empty result skips the licence link entirely.
                    if (string.IsNullOrEmpty(CT_LicenceServer))
                    {
                        CT_LicenceServer = GetCT_LicenceServer();
                    }

                    if (!string.IsNullOrEmpty(CT_LicenceServer))
                    {
                        // Splits "host:port" on ':'; only the first two parts are used, so
                        // "srv:30010" gives host "srv" and port "30010", and any further segment
                        // is dropped.
                        var ctls = CT_LicenceServer.Split(':');
                        string ctServerName = ctls[0];
                        string ctportName;
                        // With no port given, "srv" connects to port 30002.
                        if (ctls.Length == 1)
                            ctportName = "30002";
                        else
                        {
                            ctportName = ctls[1]; 
                        }

                        DataLayer.InitializeConnectionSilent(Token, ctServerName, ctportName);
                    }


                    // An empty Result means success; the licence link is opened silently and does
                    // not add errors here.
                    result = new Result();
                }
                else
                {
                    result = new Result();
                    // A non-zero response is kept as the error code with the company's last error
                    // text, and Token stays unassigned.
                    result.Add(new Error((int?)response, sboCompany.GetLastErrorDescription()));
                }
            }
            finally
            {
            }

            return result;
        }

        /// <summary>
        /// Disconnects and releases all resources holded by the connection
        /// </summary>
        /// <returns></returns>
        public virtual Result Disconnect()
        {
            _connectionLog.Debug(string.Format("{0}-CoreCompany:Disconnecting()", Token));

            Result result;
            try
            {
                // Obtain current connection
                var connection = ConnectionManager.GetConnection(Token);

                // The company is disconnected only if still connected, so calling Disconnect after
                // a dropped link does not fail on that step.
                if (connection.GetCompany().Connected)
                    connection.GetCompany().Disconnect();

                // Add Data layer state check
                var layerState = DataLayer.GetLayerState(Token);
                // Data layer is connected - disconnect it !
                if (layerState == DataLayerState.Connected) DataLayer.Disconnect(Token);

                //At the end of the processing remove the connection
                ConnectionManager.RemoveConnection(Token);
                result = new Result();
            }
            finally
            {
            }

            return result;
        }
    }
}
