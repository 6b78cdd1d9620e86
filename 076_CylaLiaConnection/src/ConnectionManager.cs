/*
 * Keeps live WMS connections in a concurrent dictionary keyed by a random token that Register
 * hands out and callers pass back to Get or UnRegister. Each entry copies the connection's user,
 * server, database and WMS user, so GetByUserName can find an existing session without the token.
 * FreeUnusedConnection takes an idle limit in minutes, drops and disconnects entries whose
 * LastUsed is older, and removes the shared config reader for a server/database pair once no entry
 * uses it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using OpenNETCF.IoC;
using NLog;
using System.Security.Cryptography;

namespace CylaLia.Connection
{
    public class ConnectionManager
    {
        /// <summary>
        /// dictionary containing wms connections indexed by token
        /// </summary>
        private ConcurrentDictionary<string, ConnectionData> _connections = new ConcurrentDictionary<string, ConnectionData>();

        private object _lock = new object();

        public string Register(WMSConnection connection)
        {
            string token = this.GenerateToken();

            // LastUsed is set explicitly because assigning Connection does not touch it; only
            // reading Connection does.
            ConnectionData cd = new ConnectionData()
            {
                Connection = connection,
                LastUsed = DateTime.Now,
                UserName = connection.UserName,
                ServerName = connection.ServerName,
                DatabaseName = connection.DatabaseName,
                WMSUserName = connection.WMSUserName,
                ConnectionDataToken = token
            };
            _connections.TryAdd(token, cd);
            return token;
        }

        public ConnectionData UnRegister(string token)
        {
            ConnectionData cd = null;

            if (_connections.TryRemove(token, out cd))
            {
                return cd;
            }

            return null;
        }

        /// <summary>
        /// Reading cd.Connection refreshes LastUsed, so every successful Get postpones idle release
        /// of that entry.
        /// </summary>
        public WMSConnection Get(string token)
        {
            ConnectionData cd = null;
            if (_connections.TryGetValue(token, out cd))
            {
                return cd.Connection;
            }

            return null;
        }

        /// <summary>
        /// Returns the first entry whose four names all match, ignoring case under the current
        /// culture; a null or empty user name returns null at once. Matching reads only the copied
        /// names, not Connection, so a lookup alone does not refresh LastUsed.
        /// </summary>
        public ConnectionData GetByUserName(string userName, string serverName, string databaseName, string wmsUserName)
        {
            if (String.IsNullOrEmpty(userName))
            {
                return null;
            }

            foreach (KeyValuePair<string, ConnectionData> kv in this._connections)
            {
                if (kv.Value.UserName.Equals(userName, StringComparison.CurrentCultureIgnoreCase) &&
                    kv.Value.ServerName.Equals(serverName, StringComparison.CurrentCultureIgnoreCase) &&
                    kv.Value.DatabaseName.Equals(databaseName, StringComparison.CurrentCultureIgnoreCase) &&
                    kv.Value.WMSUserName.Equals(wmsUserName, StringComparison.CurrentCultureIgnoreCase))
                {
                    return kv.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// maxIdleTime is in minutes and the test is strict: with LastUsed 10:00 and now 10:31, a
        /// limit of 30 releases the entry (31 &gt; 30) while 31 keeps it. Tokens are collected
        /// first and removed in a second loop. The config reader key is removed only when no
        /// remaining entry has the same server and database, compared case-sensitively here. The
        /// logged count is the number of tokens picked.
        /// </summary>
        public void FreeUnusedConnection(int maxIdleTime)
        {
            int toRelease = 0;
            lock (this._lock)
            {
                List<string> tokenToRemove = new List<string>();
                DateTime now = DateTime.Now;
                foreach (KeyValuePair<string, ConnectionData> kv in this._connections)
                {
                    if ((now - kv.Value.LastUsed).TotalMinutes > maxIdleTime)
                    {
                        tokenToRemove.Add(kv.Key);
                    }
                }

                foreach (string token in tokenToRemove)
                {
                    ConnectionData conn = this.UnRegister(token);
                    if (conn != null)
                    {
                        if (this._connections.Count(kv => kv.Value.ServerName.Equals(conn.ServerName) && kv.Value.DatabaseName.Equals(conn.DatabaseName)) == 0)
                        {
                            if (RootWorkItem.Items.Contains(string.Format("BasicCustomConfigReader_{0}_{1}", conn.ServerName, conn.DatabaseName)))
                            {
                                object customConfigReader = RootWorkItem.Items.Get(string.Format("BasicCustomConfigReader_{0}_{1}", conn.ServerName, conn.DatabaseName));
                                RootWorkItem.Items.Remove(customConfigReader);
                            }
                        }
                        conn.Connection.Disconnect();
                    }
                }
                toRelease = tokenToRemove.Count;
            }
            LogManager.GetLogger("ConnectionManager").Info("Released {0} connections", toRelease);
        }

        /// <summary>
        /// Joins 8 bytes of the UTC timestamp with the 16 bytes of a new GUID; the 24 bytes encode
        /// to 32 Base64 characters with no padding.
        /// </summary>
        private string GenerateToken()
        {
            var time = BitConverter.GetBytes(DateTime.UtcNow.ToBinary());
            var key = Guid.NewGuid().ToByteArray();
            string token = Convert.ToBase64String(time.Concat(key).ToArray());
            return token;
        }
    }
}
