/*
 * Holds one registered WMS connection with the names used to find it and the time it was last
 * used; reading Connection stamps LastUsed, which idle cleanup compares against.
 */
using System;

namespace CylaLia.Connection
{
    public class ConnectionData
    {
        private WMSConnection _connection;
        public WMSConnection Connection
        {
            get
            {
                this.LastUsed = DateTime.Now;
                return this._connection;
            }
            set
            {
                this._connection = value;
            }
        }
        public DateTime LastUsed { get; set; }
        public string UserName { get; set; }
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string WMSUserName { get; set; }

        public string ConnectionDataToken { get; set; }
    }
}
