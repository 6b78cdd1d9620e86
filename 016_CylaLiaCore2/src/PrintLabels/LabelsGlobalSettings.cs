/*
 * Holds one process-wide object that connects to a label printing web service and keeps a
 * UserPrinter per token. The first getInstance call builds the instance under a lock and runs
 * preInitialize with its token. preInitialize reads the server address from the database, creates
 * the PrintingClient and records in Connected whether a test call succeeded. Later calls return
 * the same instance and ignore their token. GetUserPrinter caches one UserPrinter per token, while
 * getData builds a new PrintRequestResolver on each call.
 */
using System;
using System.Collections.Concurrent;
using CylaLia.Core2.PrintLabels.Data;
using CylaLia.Core2.DI.Database;
using NLog;
using CylaLia.LabelPrinting.WebApiClient;
using CylaLia.LabelPrinting.WebApiData;
namespace CylaLia.Core2.PrintLabels
{
    /// <summary>
    /// Klasa przechowuje ustawienia globalne, które se singletonem
    /// </summary>
    internal class LabelsGlobalSettings
    {
        public Logger logger;
        internal const int MAX_LENGTH_VALUE_DETAILS = 100;

        private string WebAdressNorraZo
        {
            get
            {
                return this.vp;
            }

            set
            {
                this.vp = value;
            }
        }
        
        public static LabelsGlobalSettings getInstance(string token)
        {
            LabelsGlobalSettings result = null;
            // The lock makes creation and preInitialize run once even when threads race, so only
            // the first caller's token is ever used to connect.
            lock (m_oPadLock)
            {
                if (m_oInstance == null)
                {
                    m_oInstance = new LabelsGlobalSettings();
                    m_oInstance.preInitialize(token);
                }
                result = m_oInstance;
            }

            return result;
        }

        public CylaLia.LabelPrinting.WebApiClient.PrintingClient PrintingClient
        {
            get
            {
                return this.printingClient;
            }
            set
            {
                this.printingClient = value;
            }
        }

        public bool Connected { get { return connected; } }
        private string getWebAdress(string token)
        {
            // Reads the U_PrintingServer value from the @CT_LP_CONF table through QueryManager
            // with the caller's token.
            string value = QueryManager.ExecuteSimpleQuery<string>(token, "@CT_LP_CONF", "U_PrintingServer");
            return value;
        }
        
        internal PrintRequestResolver SapDocumentHandler
        {
            get
            {
                return this.sapDocumentHandler;
            }
            set
            {
                this.sapDocumentHandler = value;
            }
        }


        public bool PreInitialized
        {
            get
            {
                return this.preInitialized;
            }
            set
            {
                this.preInitialized = value;
            }
        }

        private bool testConnectNorraZo()
        {
            try {
                string result = this.printingClient.TestConnection();
                // Only the exact reply "Works2" counts as connected; any other reply, or an
                // exception written to the console, gives false.
                return result == "Works2";
            } catch (Exception exc) {
                Console.WriteLine(exc.Message);
            }
            return false;
        }
        public bool preInitialize(string token)
        {
            // Set before the attempt, so PreInitialized is true even when connecting fails.
            preInitialized = true;
            try
            {
                WebAdressNorraZo = getWebAdress(token);

                if (WebAdressNorraZo.Contains("http"))
                    this.printingClient = new PrintingClient(new Uri(WebAdressNorraZo));
                else
                    this.printingClient = new PrintingClient(new Uri("http://" + WebAdressNorraZo));
                connected = testConnectNorraZo();
            }
            catch (Exception)
            {
                // Any failure, including a null address from the query or an invalid Uri, clears
                // the address and leaves Connected false.
                WebAdressNorraZo = "";
                connected = false;

            }
            return connected;
        }
        
        /// <summary>
        /// Metoda tworzy obiekt obsługujący żądanie wydruku
        /// </summary>
        /// <returns>obiekt PrintRequestResolver</returns>
        public PrintRequestResolver getData(string token, string objType, string docEntry, ActionEnum action)
        {
            // Each call returns a new resolver; the result is not stored in SapDocumentHandler.
            PrintRequestResolver result = new PrintRequestResolver(token, objType, docEntry, action);
            return result;
        }

        private LabelsGlobalSettings()
        {
            this.logger=LogManager.GetCurrentClassLogger();
            connected = false;
            preInitialized = false;
            users = new ConcurrentDictionary<string, UserPrinter>();
        }
        public UserPrinter GetUserPrinter(string token)
        {
            UserPrinter result;
            // Under concurrent calls the factory may run more than once for a token, but GetOrAdd
            // keeps and returns a single UserPrinter for it.
            result = users.GetOrAdd(token, (_token) =>
            {
                return new UserPrinter(_token);
            });
            return result;
        }

        public readonly ConcurrentDictionary<string, UserPrinter> users;

        private string vp;
        private bool connected;
        private CylaLia.LabelPrinting.WebApiClient.PrintingClient printingClient;
        private PrintRequestResolver sapDocumentHandler;
        private bool preInitialized;

        private static LabelsGlobalSettings m_oInstance;
        private static readonly object m_oPadLock;

        static LabelsGlobalSettings()
        {
            LabelsGlobalSettings.m_oInstance = null;
            LabelsGlobalSettings.m_oPadLock = new object();
        }

    }
}
