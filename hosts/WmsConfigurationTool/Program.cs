using System;
using System.Configuration;
using System.Windows.Forms;
using CustomCofiguration;
using CylaLia.Connection;
using CylaLia.WMS.API.BusinessObjects;

namespace CylaLia.WMS.Configuration.Tool
{
    /// <summary>
    /// Signs in to the company (server, company database, SAP user and password from the command line or the
    /// appSettings) through 076's WMSConnection and opens the configuration tool's frmMain on it.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            string server = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["server"];
            string company = args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["company"];
            string user = args.Length > 2 ? args[2] : ConfigurationManager.AppSettings["sapUser"];
            string password = args.Length > 3 ? args[3] : ConfigurationManager.AppSettings["sapPassword"];

            Application.EnableVisualStyles();
            var connection = new WMSConnection(WMSBaseInfo.Manager, user, password, server, company);
            if (!connection.Connected)
            {
                MessageBox.Show("Company " + company + " on " + server + " not connected: " + connection.InitErrorMessage);
                return 1;
            }
            Application.Run(new frmMain(connection));
            return 0;
        }
    }
}
