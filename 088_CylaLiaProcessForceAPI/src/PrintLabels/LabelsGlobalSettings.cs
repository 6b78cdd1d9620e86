/*
 * Holds one process-wide label-printing settings object, built lazily by getInstance. On the first
 * call it reads the print server address for the given token, builds a PrintingClient and probes
 * it. Later calls return the same instance and ignore their token, so the address and Connected
 * always reflect the first caller. It also caches one UserPrinter per token and creates
 * PrintRequestResolver objects on request.
 */
using CylaLia.Core.DI.Database;
using CylaLia.LabelPrinting.WebApiClient;
using CylaLia.ProcessForce.API.PrintLabels.Data;
using NLog;
using System;
using System.Collections.Concurrent;

namespace CylaLia.ProcessForce.API.PrintLabels
{
    class LabelsGlobalSettings
    {         
        internal const int MAX_LENGTH_VALUE_DETAILS = 100;
      
        string WebAdressNorraZo { get; set; }
        private bool connected;
        public readonly ConcurrentDictionary<string, UserPrinter> users;
       
        
        private static LabelsGlobalSettings m_oInstance = null;
        private static readonly object m_oPadLock = new object();

        /// <summary>
        /// The lock keeps concurrent first calls from building two instances. preInitialize runs
        /// inside the lock, so other callers wait until the connection test finishes.
        /// </summary>
        public static LabelsGlobalSettings getInstance(string token)
        {
            lock (m_oPadLock)
            {
                if (m_oInstance == null)
                {
                    m_oInstance = new LabelsGlobalSettings();
                    m_oInstance.preInitialize(token);
                }
                return m_oInstance;
            }
        }


        PrintingClient printingClient;
        public PrintingClient PrintingClient { get => printingClient; set => printingClient = value; }
        public bool Connected { get => connected; }

        private string getWebAdress(string token)
        {
            return QueryManager.ExecuteSimpleQuery<string>(token, "@CT_LP_CONF", "U_PrintingServer");
        }
        PrintRequestResolver sapDocumentHandler = null;
        internal PrintRequestResolver SapDocumentHandler { get => sapDocumentHandler; set => sapDocumentHandler = value; }

        Boolean preInitialized = false;
        public Boolean PreInitialized { get => preInitialized; set => preInitialized = value; }

        
        private bool testConnectNorraZo()
        {
            try
            {
               // Counts as connected only when the reply is exactly "Works2". Any exception is
               // written to the console and treated as not connected.
               return this.printingClient.TestConnection() == "Works2";
            } catch(Exception e)
            {
                Console.WriteLine(e.Message);
                
            }
            return false;
        }
        public Boolean preInitialize(string token)
        {
            // Set before the attempt, so PreInitialized reads true even when the lookup or the
            // connection fails.
            preInitialized = true;
            try
            {
                WebAdressNorraZo = this.getWebAdress(token);
                if (WebAdressNorraZo.Contains("http"))
                {
                    this.printingClient = new PrintingClient(new Uri(WebAdressNorraZo));
                }
                else
                {
                    this.printingClient = new PrintingClient(new Uri("http://" + WebAdressNorraZo));
                }
                connected = testConnectNorraZo();
              }
            catch (Exception) {
                // A null address or an invalid Uri lands here, leaving the address empty and
                // Connected false.
                WebAdressNorraZo = ""; connected = false; 
            }
            return connected;
        }
        public NLog.Logger logger = LogManager.GetCurrentClassLogger();


        private LabelsGlobalSettings()
        {
           
            users = new ConcurrentDictionary<string, UserPrinter>();
        }
        public UserPrinter GetUserPrinter(string token)
        {
            // The same token always yields the same stored UserPrinter. Under contention the
            // factory may run more than once, but only one result is kept.
            return users.GetOrAdd(token, ( _token) => new UserPrinter(_token)   );
        }
        public PrintRequestResolver getData(string token, string objType, string docEntry, ActionEnum action)
        {
            // Builds a new resolver on each call and does not store it in SapDocumentHandler.
            return new PrintRequestResolver(token, objType, docEntry, action);
          
        }
    }
}
