using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.IO;
using System.Windows.Controls;
using SQLiteConnection = Mono.Data.Sqlite.SqliteConnection;
using SQLiteCommand = Mono.Data.Sqlite.SqliteCommand;
using System.Data.Common;
using CylaLia.License.Client.Models;

namespace CylaLia.ServiceManager.TerminalLicensing
{
    /// <summary>
    /// Opens the license server's plugin SQLite file under the common application data folder and
    /// runs one update or delete on its plugininfo table, matching rows by pulk and port. Each
    /// operation closes the connection when it finishes, so an instance serves a single call. If
    /// the file is missing at construction, no connection is opened.
    /// </summary>
    class PersistService
    {

        private SQLiteConnection m_dbConnection;
        public string LicenseServerDataFolderPath
        {
            get
            {
                var CommonApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                // Resolves to CylaLia, License Server, ServerData nested inside the machine-wide
                // application data folder.
                return Path.Combine(CommonApplicationData, "CylaLia", "License Server", "ServerData");
            }
        }

        public string WMSServerData
        {
            get { return Path.Combine(LicenseServerDataFolderPath, "Plugindata.sqlite"); }
        }

        public bool UpdateByPulk(MessageInfo messageInfo)
        {
            string lockquery = string.Empty;
            // Activating also clears locked, while deactivating leaves locked as stored. For
            // Active true the statement becomes: update plugininfo set
            // active=1,locked=0,remark=@remark where pulk=@pulk and port=@port.
            if (messageInfo.Active)
            {
                lockquery = ",locked=0";
            }
            var querypulk = string.Format(@"update plugininfo set active={0}{1},remark=@remark where pulk=@pulk and port=@port",messageInfo.Active ?1:0,
                lockquery);

            SQLiteCommand pulkinsert = new SQLiteCommand(querypulk, m_dbConnection);
            // A null remark or pulk is sent as an empty string, which then matches only rows
            // stored with an empty pulk.
            pulkinsert.Parameters.AddWithValue("@remark", messageInfo.Remark ?? string.Empty);
            pulkinsert.Parameters.AddWithValue("@pulk", messageInfo.Pulk ?? string.Empty);
            pulkinsert.Parameters.AddWithValue("@port", messageInfo.Port);
            pulkinsert.ExecuteNonQuery();
            CloseService();
            return true;
        }


        public bool DeleteByPulk(MessageInfo messageInfo)
        {
            var query = @"delete from plugininfo where pulk=@pulk and port=@port";
            SQLiteCommand licenseinsert = new SQLiteCommand(query, m_dbConnection);
            licenseinsert.Parameters.AddWithValue("@pulk", messageInfo.Pulk ?? string.Empty);
            licenseinsert.Parameters.AddWithValue("@port", messageInfo.Port);
            licenseinsert.ExecuteNonQuery();
            CloseService();
            return true;
        }

        public bool CloseService()
        {
            m_dbConnection.Close();
            return true;
        }

        public PersistService()
        {
            if (File.Exists(WMSServerData))
            {
                m_dbConnection = new SQLiteConnection(string.Format("Data Source={0};Version=3;", WMSServerData));
                m_dbConnection.Open();
            }

        }
    }
}
