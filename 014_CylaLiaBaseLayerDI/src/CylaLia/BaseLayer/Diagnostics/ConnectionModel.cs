/*
 * Holds connection details as plain mutable properties: a flag for overall connection, a flag for
 * the data layer, and strings for the server, company database, user name, token, session ID and
 * free-form info. No setter checks or links these values, so callers must keep them consistent.
 */
namespace CylaLia.BaseLayer.Diagnostics
{
    public class ConnectionModel
    {
        bool connected;

        public bool Connected
        {
            get { return connected; }
            set { connected = value; }
        }
        string server;

        public string Server
        {
            get { return server; }
            set { server = value; }
        }
        string companyDB;

        public string CompanyDB
        {
            get { return companyDB; }
            set { companyDB = value; }
        }
        /// <summary>
        /// Set separately from Connected, so the two flags can disagree.
        /// </summary>
        bool dataLayerConnected;

        public bool DataLayerConnected
        {
            get { return dataLayerConnected; }
            set { dataLayerConnected = value; }
        }
        string userName;

        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }
        string token;

        public string Token
        {
            get { return token; }
            set { token = value; }
        }
        string sessionID;

        public string SessionID
        {
            get { return sessionID; }
            set { sessionID = value; }
        }
        string info;

        public string Info
        {
            get { return info; }
            set { info = value; }
        }
        /// <summary>
        /// Sets no field, so both flags start false and every string starts null until a caller
        /// assigns it.
        /// </summary>
        public ConnectionModel()
        {
           
        }
    }
}
