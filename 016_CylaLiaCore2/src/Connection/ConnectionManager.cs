/*
 * Keeps a process-wide, thread-safe registry that maps token strings to IDIConnection objects,
 * filled by SetConnection and emptied by RemoveConnection. Each lookup comes in two forms: one
 * throws KeyNotFoundException for an unknown token, and an overload with an out parameter returns
 * false and leaves that value null. Company lookups go through the stored connection's GetCompany,
 * and the reverse lookup scans all entries.
 */
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace CylaLia.Core2.Connection
{
    public static class ConnectionManager
    {
        /// <summary>
        /// Writes the debug lines for adding and removing connections, under the logger name
        /// "Connection".
        /// </summary>
        private static NLog.Logger _connectionLog;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static ConcurrentDictionary<string, IDIConnection> _dictionary;

        [Log()]
        static ConnectionManager()
        {
            _connectionLog = NLog.LogManager.GetLogger("Connection");
            // The static constructor runs before any member is used, so callers never see a null
            // Dictionary.
            Dictionary = new ConcurrentDictionary<string, IDIConnection>();
        }

        [Log()]
        internal static List<string> GetTokens()
        {
            // ToList copies the keys, so later adds or removes do not change the returned list.
            return Dictionary.Keys.ToList();
        }

        private static ConcurrentDictionary<string, IDIConnection> Dictionary
        {
            get
            {
                return _dictionary;
            }
            [Log()]
            set
            {
                _dictionary = value;
            }
        }

        [Log()]
        public static Company GetCompany(string Token)
        {
            IDIConnection iDIConnection;
            if (!Dictionary.TryGetValue(Token, out iDIConnection))
            {
                throw new KeyNotFoundException();
            }
            return iDIConnection.GetCompany();
        }

        [Log()]
        public static bool GetCompany(string Token, out Company company)
        {
            IDIConnection iDIConnection;
            // On a missed lookup the caller gets null together with false.
            company = null;
            if (!Dictionary.TryGetValue(Token, out iDIConnection))
            {
                return false;
            }
            else
            {
                company = iDIConnection.GetCompany();
                return true;
            }
        }

        [Log()]
        public static IDIConnection GetConnection(string Token)
        {
            IDIConnection iDIConnection;
            if (!Dictionary.TryGetValue(Token, out iDIConnection))
            {
                throw new KeyNotFoundException();
            }
            return iDIConnection;
        }

        [Log()]
        public static bool GetConnection(string Token, out IDIConnection connection)
        {
            connection = null;
            if (!Dictionary.TryGetValue(Token, out connection))
            {
                return false;
            }
            return true;
        }

        [Log()]
        public static bool SetConnection(string Token, IDIConnection connection)
        {
            _connectionLog.Debug(string.Format("{0} ConnectionManager:SetConnecion", Token));
            // TryAdd never overwrites: if the token is already present, the old connection stays
            // and false is returned. The debug line is written in either case.
            return Dictionary.TryAdd(Token, connection);
        }

        [Log()]
        public static bool RemoveConnection(string Token)
        {
            IDIConnection iDIConnection;
            if (Dictionary.TryRemove(Token, out iDIConnection))
            {
                _connectionLog.Debug(string.Format("{0} ConnectionManager:RemoveConnection", Token));
            }
            // Returns true even when the token was absent, so only the log line shows whether
            // anything was removed.
            return true;
        }

        [Log()]
        public static string GetTokenByCompany(Company company)
        {
            foreach (var item in Dictionary)
            {
                // The object casts force a reference comparison, so a distinct but equal Company
                // does not match. GetCompany is called on each entry until the first match, in the
                // dictionary's unspecified order.
                if ((object)item.Value.GetCompany() == (object)company)
                {
                    return item.Key;
                }
            }

            throw new KeyNotFoundException("Company was not found in connection scope.");
        }

        [Log()]
        public static bool ExistConnection(string Token)
        {
            return Dictionary.ContainsKey(Token);
        }
    }
}
