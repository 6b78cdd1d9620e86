/*
 * Holds server and company details, each starting as an empty string, and renders them as four
 * labelled lines through ToString.
 */
using System.Text;

namespace CylaLia.WebAPI.Model.UI
{
    public sealed class ServerInfo
    {
        public ServerInfo()
        {
            CompanyName = "";
            CompanyDB = "";
            ServerName = "";
            ServerVersion = "";
        }

        public string CompanyName { get; set; }

        public string CompanyDB { get; set; }

        public string ServerName { get; set; }

        public string ServerVersion { get; set; }

        /// <summary>
        /// AppendLine ends each line with Environment.NewLine, so the text ends in a line break.
        /// With ServerName "S1", the first line reads "Server Name: S1", and the database line
        /// shows CompanyDB.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Format("Server Name: {0}", ServerName));
            sb.AppendLine(string.Format("Company Name: {0}", CompanyName));
            sb.AppendLine(string.Format("Database Name: {0}", CompanyDB));
            sb.AppendLine(string.Format("Server Version: {0}", ServerVersion));
            return sb.ToString();
        }
    }
}
