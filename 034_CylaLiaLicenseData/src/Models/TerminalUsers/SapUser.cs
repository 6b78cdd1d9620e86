/*
 * Holds SAP credentials and an active flag. For XML the plain fields are ignored, so only IsActive
 * and the encrypted password are written. The username has no encrypted twin and is therefore not
 * serialized.
 */
using System;
using System.Xml.Serialization;
using CylaLia.License.Client;

namespace CylaLia.License.Data.Models.TerminalUsers
{
    public class SapUser
    {
        /// <summary>
        /// Excluded from XML, and no other member carries it.
        /// </summary>
        [XmlIgnore]
        public String SapUsername;
        [XmlIgnore]
        public String SapPassword;
        public Boolean IsActive;

        public SapUser() 
        {
            SapUsername = "";
            SapPassword = "";
            IsActive = false;
        }

        /// <summary>
        /// The password's serialized form: get encrypts SapPassword, and set decrypts into it.
        /// </summary>
        public String SapPasswordCrypt
        {
            get
            {
                return CryptorEngine.Encrypt(SapPassword,true);
            }
            set
            {
                SapPassword = CryptorEngine.Decrypt(value, true);
            }
        }
    }
}
