/*
 * Holds gateway connection settings as plain get/set properties. The company, user, password and
 * DB instance match LoginAsync's arguments, and server name and port match the ApiGatewayClient
 * constructor's. No value is validated or defaulted, so unset strings stay null and the port stays
 * 0.
 */
using System.Security;

namespace CylaLia.LabelPrinting.SAPApiClient
{
    public class Payload
    {
        private string companyName;
        private string userName;
        private string password;
        private string dbInstance;
        private string apiGateway;
        private string serverName;
        private int apiGatewayPort;

        public string CompanyName { get => companyName; set => companyName = value; }
        public string UserName { get => userName; set => userName = value; }
        public string Password { get => password; set => password = value; }
        public string DbInstance { get => dbInstance; set => dbInstance = value; }
        public string ServerName { get => serverName; set => serverName = value; }
        public int ApiGatewayPort { get => apiGatewayPort; set => apiGatewayPort = value; }
        public string ApiGateway { get => apiGateway; set => apiGateway = value; }
    }
}
