/*
 * Keeps one SapDbConnection per database name for the whole process and hands it out, with every
 * access to the dictionary going through a shared lock object. GetConnection returns a cached
 * connection if it is still connected. Otherwise it tries to reconnect that one, and as a last
 * step builds and caches a new one. CloseAllConnections disconnects every cached connection and
 * empties the cache.
 */
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Exceptions;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Core.Services.Connections;
using System.Collections.Generic;


namespace CylaLia.LabelPrinting.Core.Database.Managers
{
    public class SAPConectionManager
    {
        private static SAPConectionManager _conectionManager;
        protected NLog.Logger logger = NLog.LogManager.GetLogger("ConectionManager");
        private readonly Dictionary<string, SapDbConnection> sapConnections;
        public static object _lock;//for syncing global connection in to a lock
        private SAPConectionManager()
        {
            sapConnections = new Dictionary<string, SapDbConnection>();
        }
        /// <summary>
        /// Locking class in order to allow one  one connection per object
        /// </summary>
        /// <returns></returns>
        public static object GetInstanceLock()
        {
            if (_lock == null)
            {
                if (_lock == null)
                {
                    _lock = new object();
                }
            }
            return _lock;
        }
        public static SAPConectionManager Manager
        {
            get
            {
                if (_conectionManager == null)
                    _conectionManager = new SAPConectionManager();
                return _conectionManager;
            }
        }

        public void CloseAllConnections()
        {
            lock (GetInstanceLock())
            {
                foreach (var pair in sapConnections)
                {
                    pair.Value.Disconnect();
                }
                sapConnections.Clear();
            }
        }

        /// <summary>
        /// SapDbConnection.Connect throws when it cannot connect or is already connected instead of
        /// returning false, so a failed attempt leaves this method through an exception and the
        /// lock statement releases the lock. Disconnect releases the Company object, so the next
        /// Connect builds a new one from the saved admin profile.
        /// </summary>
        public SapDbConnection GetConnection(string dbName)
        {
            lock (GetInstanceLock())
            {
                SapDbConnection connCheck;
                sapConnections.TryGetValue(dbName, out connCheck);
                if (connCheck != null)
                {
                    if (connCheck.IsConnected())
                        return connCheck;
                    if (connCheck.Connect())
                    {
                        if (connCheck.IsConnected())
                            return connCheck;
                    }
                    //connection NULL OR LOST
                    connCheck.Disconnect();
                    if (connCheck.Connect())
                    {
                        if (connCheck.IsConnected())
                            return connCheck;
                    }
                    sapConnections.Remove(dbName);
                }
                SapDbConnection sq = null;//create connection and check if it is connected

                sq = new SapDbConnection(dbName);
                sq.DbType = "SAP";
                sq.Connect();

                // Connect's return value is not used here; it only returns true, and a failure
                // throws before the add, so nothing is cached.
                sapConnections.Add(dbName, sq);
                return sq;
            }
        }
    }
}
