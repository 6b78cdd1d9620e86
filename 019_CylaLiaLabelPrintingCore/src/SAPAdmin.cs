/*
 * Extends the database settings with SAP and API Gateway logins for XML serialization. The plain
 * SAP user name and password are kept out of the XML and travel through the Crypt properties
 * instead, which encrypt with CryptorEngine when serialized and decrypt when assigned. The profile
 * file path comes from the static DB name, which every instance shares.
 */
using System;
using CylaLia.LabelPrinting.Core.Tools;
using System.Xml.Serialization;
using System.Xml;
using System.IO;

namespace CylaLia.LabelPrinting.Core
{
    [Serializable]
    public class SAPAdmin : DatabaseAdmin
    {
        [XmlIgnore]
        public string SAPUserName { get; set; }

        [XmlIgnore]
        public string SAPPassword { get; set; }

        /// <summary>
        /// This is static, so the most recent SAPAdmin(string) call decides DataPath for every
        /// caller.
        /// </summary>
        [XmlIgnore]
        public static String DB { get; set; }

        /// <summary>The SAP API Gateway login; when empty the SAP user's is used.</summary>
        public string APIGatewayUserName { get; set; }
        public string APIGatewayPassword { get; set; }


        /// <summary>
        /// The getter runs on serialization and the setter on deserialization, which is how
        /// SAPUserName gets filled when a profile is loaded.
        /// </summary>
        [XmlElement]
        public string SAPUserNameCrypt
        {
            get { return CryptorEngine.Encrypt(SAPUserName, true); }
            set { SAPUserName = CryptorEngine.Decrypt(value, true); }
        }

        [XmlElement]
        public string SAPPasswordCrypt
        {
            get { return CryptorEngine.Encrypt(SAPPassword, true); }
            set { SAPPassword = CryptorEngine.Decrypt(value, true); }
        }

        [XmlIgnore]
        public static string DataPath
        {
            get
            {
                string ProgramData = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
                // The file is named DB plus .xml inside a Profiles folder under common application
                // data; if DB is null the name is just .xml.
                return Path.Combine(FoldersAndFiles.CreateFolder(ProgramData, "Profiles"), DB + ".xml");
            }

        }

        public SAPAdmin()
        {

        }


        /// <summary>
        /// Copies only the database connection fields, so the SAP and gateway credentials of the
        /// result stay null.
        /// </summary>
        public static SAPAdmin Admin(DatabaseAdmin dbadmin)
        {
            SAPAdmin sapAdmin = new SAPAdmin();
            sapAdmin.DBName = dbadmin.DBName;
            sapAdmin.DBUserName = dbadmin.DBUserName;
            sapAdmin.DBPassword = dbadmin.DBPassword;
            sapAdmin.ServerName = dbadmin.ServerName;
            sapAdmin.DbType = dbadmin.DbType;
            sapAdmin.DBConnectionString = dbadmin.DBConnectionString;
            return sapAdmin;
        }

        /// <summary>
        /// Sets only the shared static DB and no instance fields.
        /// </summary>
        public SAPAdmin(string databasename)
        {
            DB = databasename;
        }
    }
}
