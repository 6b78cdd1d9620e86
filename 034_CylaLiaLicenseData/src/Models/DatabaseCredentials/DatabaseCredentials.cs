/*
 * XML-serializable model of database credentials: a list of servers, each with a type, a default
 * login and a list of companies that hold their own database login. Logins are stored in encrypted
 * form in the serialized properties. The paired properties ending in String are ignored by the
 * serializer and call CryptorEngine to decrypt on every read and encrypt on every write. The two
 * static helpers use the same engine with an explicit salt on a user and password pair.
 */
using CylaLia.License.Client;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CylaLia.License.Data.Models.DatabaseCredentials
{

    [XmlRootAttribute("DbCredentials")]
    public class DatabaseCredentials
    {
        public class ServerCredEntry
        {
            [XmlElement("Value")]
            public string DatabaseServerAddress { get; set; }
            [XmlAttribute("BoDbType")]
            public int DBType { get; set; }

            [XmlAttribute("DefaultUser")]
            public string DefaultUser { get; set; }

            /// <summary>
            /// Reading calls Decrypt on DefaultUser each time, and assigning stores only the
            /// encrypted result, so DefaultUser and this property describe the same value.
            /// </summary>
            [XmlIgnore]
            public string DefaultUserNameString { get { return CryptorEngine.Decrypt(DefaultUser, true); } set { DefaultUser = CryptorEngine.Encrypt(value, true); } }

            [XmlAttribute("DefaultPassword")]
            public string DefaultPassword { get; set; }
            [XmlIgnore]
            public string DefaultPasswordString { get { return CryptorEngine.Decrypt(DefaultPassword, true); } set { DefaultPassword = CryptorEngine.Encrypt(value, true); } }

            public ServerCredEntry()
            {

            }
            public ServerCredEntry(string dbAddress)
            {
                DatabaseServerAddress = dbAddress;
            }

            [XmlArray("Companies")]
            [XmlArrayItem("Company")]
            public List<DatabaseCredEntry> Companies { get; set; }
        }

        public class DatabaseCredEntry
        {

            public DatabaseCredEntry() { }

            /// <summary>
            /// Assigns through the String setters, so the given user and password are encrypted
            /// before they are stored.
            /// </summary>
            public DatabaseCredEntry(string dbName, string dbUser, string dbPassword)
            {
                DatabaseName = dbName;
                DatabaseUserNameString = dbUser;
                DatabasePasswordString = dbPassword;
            }

            [XmlElement("DatabaseName")]
            public string DatabaseName { get; set; }
            [XmlElement("User")]
            public string DatabaseUserName { get; set; }
            [XmlIgnore]
            public string DatabaseUserNameString { get { return CryptorEngine.Decrypt(DatabaseUserName, true); } set { DatabaseUserName = CryptorEngine.Encrypt(value, true); } }
            [XmlElement("Pass")]
            public string DatabasePassword { get; set; }
            [XmlIgnore]
            public string DatabasePasswordString { get { return CryptorEngine.Decrypt(DatabasePassword, true); } set { DatabasePassword = CryptorEngine.Encrypt(value, true); } }

        }
        [XmlArray("Servers")]
        [XmlArrayItem("Server")]
        public List<ServerCredEntry> Servers { get; set; }

        /// <summary>
        /// Returns a two-element array with the decrypted user at index 0 and the password at index
        /// 1, the same order that EncryptCredentialsWithSalt produces.
        /// </summary>
        public static string[] DecryptCredentials(string user, string password, string salt)
        {
            return new string[]{
            CryptorEngine.Decrypt(user,salt,true),
            CryptorEngine.Decrypt(password,salt,true)
            };
        }
        public static string[] EncryptCredentialsWithSalt(string user, string password, string salt)
        {
            return new string[]{
            CryptorEngine.Encrypt(user,salt,true),
            CryptorEngine.Encrypt(password,salt,true)
            };
        }
    }
}
