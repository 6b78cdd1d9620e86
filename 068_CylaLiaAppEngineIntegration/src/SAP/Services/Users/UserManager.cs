/*
 * Keeps a list of Credentials in a single file as JSON, protected with Windows DPAPI for the
 * current user and stored as Base64 text. Every read loads and decrypts the whole file. Saving
 * reads the list, updates or appends one entry keyed on server instance, schema and user name,
 * then rewrites the file. A missing file is created holding an empty list. Content that fails to
 * decode, decrypt or parse is overwritten with an empty list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace CylaLia.AppEngine.Integration.SAP.Services.Users
{
    public class UserManager
    {
        /// <summary>
        /// Static, so all instances share the path set by the most recently constructed
        /// UserManager.
        /// </summary>
        private static string _filePath;


        /// <summary>
        /// Passed to both Protect and Unprotect; data protected with one value can only be
        /// unprotected with that same value.
        /// </summary>
        private readonly byte[] _entropy = { 0, 0, 0, 0, 0, 0 };

        public UserManager(string sourceFile)
        {
            _filePath = sourceFile;
        }

        public static string FilePath => _filePath;


        public void SaveCredentials(Credentials credensials)
        {
            var storedCredentials = ReadCredensials();

            // For a matching entry, only the password changes.
            var userConfig = storedCredentials.FirstOrDefault(c =>
                c.ServerInsance == credensials.ServerInsance && c.Schema == credensials.Schema &&
                c.UserName == credensials.UserName);

            if (userConfig != null)
            {
                userConfig.Password = credensials.Password;
            }
            else
            {
                storedCredentials.Add(credensials);
            }

            File.WriteAllText(FilePath, Encrypt((JsonConvert.SerializeObject(storedCredentials))));
        }

        public List<Credentials> ReadCredensials()
        {
            var creds = new List<Credentials>();
            if (!File.Exists(FilePath))
            {
                File.WriteAllText(FilePath, Encrypt(JsonConvert.SerializeObject(creds)));
            }

            var content = File.ReadAllText(FilePath);

            try
            {
                var x = JsonConvert.DeserializeObject<List<Credentials>>(Decrypt(content));
                return x;
            }
            catch (Exception)
            {
                // Any failure replaces the stored data with an empty list, so earlier entries are
                // lost.
                File.WriteAllText(FilePath, Encrypt(JsonConvert.SerializeObject(creds)));
                return new List<Credentials>();
            }
        }

        public Credentials GetCredentials(string serverInstance, string schema, string userName)
        {
            var credentials = ReadCredensials();
            var credential = credentials.FirstOrDefault(c =>
                c.ServerInsance == serverInstance && c.Schema == schema && c.UserName == userName);
            return credential;
        }

        private string Encrypt(string text)
        {
            // The text is converted to UTF-16 bytes, and CurrentUser scope means another Windows
            // account cannot decrypt the file.
            var base64Bytes = ProtectedData.Protect(System.Text.Encoding.Unicode.GetBytes(text), _entropy,
                DataProtectionScope.CurrentUser);
            var base64String = Convert.ToBase64String(base64Bytes);

            return base64String;
        }

        private string Decrypt(string text)
        {
            var base64Conversion = Convert.FromBase64String(text);
            var bytesArray = ProtectedData.Unprotect(
                base64Conversion,
                _entropy,
                DataProtectionScope.CurrentUser);
            var returnValue = Encoding.Unicode.GetString(bytesArray);
            return returnValue;
        }
    }
}
