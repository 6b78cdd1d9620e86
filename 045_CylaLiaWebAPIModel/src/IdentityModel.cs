/*
 * Holds eleven string properties: a token, terminal name, hardware key, server, database, SAP and
 * WMS user names and passwords, a barcode and an error message. The constructor sets each one to
 * an empty string, so a new instance exposes no null.
 */
namespace CylaLia.WebAPI.Model
{
    public class IdentityModel
    {
        public string Token { get; set; }
        public string TerminalName { get; set; }
        public string HardwareKey { get; set; }
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }

        public string UserNameSAP { get; set; }
        public string PasswordSAP { get; set; }
        public string UserNameWMS { get; set; }
        public string PasswordWMS { get; set; }

        public string BarCode { get; set; }
        public string ErrorMessage { get; set; }

        public IdentityModel()
        {
            Token = "";
            TerminalName = "";
            HardwareKey = "";
            ServerName = "";
            DatabaseName = "";
            UserNameSAP = "";
            PasswordSAP = "";
            UserNameWMS = "";
            PasswordWMS = "";
            BarCode = "";
            ErrorMessage = "";
        }
    }
}
