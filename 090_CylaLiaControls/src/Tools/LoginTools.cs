/*
 * Extracts a username and decrypted password from a JSON server response, using a lazily created
 * shared instance. Field names are matched without regard to case, and the password is Base64 text
 * decrypted with TripleDES.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;


namespace CylaLia.Controls.Tools
{
    public class LoginTools
    {

        /// <summary>
        /// Created on the first read of Manager and reused after that.
        /// </summary>
        private static LoginTools _manager { get; set; }
        public static LoginTools Manager
        {
            get
            {
                if (_manager == null)
                {
                    _manager = new LoginTools();
                }
                return _manager;
            }
        }

        /// <summary>
        /// A null response gives a default pair whose key and value are null, and a response
        /// missing either field gives a pair of empty strings. JObject.Parse throws on text that is
        /// not a JSON object.
        /// </summary>
        public KeyValuePair<string,string> ExtractSAPCredentials(string serverResponse)
        {
            if (serverResponse == null)
            {
                return new KeyValuePair<string, string>();
            }
            string username="";
            string password = "";

            JObject jsonResponse= JObject.Parse(serverResponse);
            foreach (var item in jsonResponse)
            {
                if (item.Key.Equals("sapusername",StringComparison.InvariantCultureIgnoreCase))
                {
                    // Trim removes any double quotes that remain around the token's text.
                    username = item.Value.ToString().Trim('"');                
                }
                if(item.Key.Equals("SapPasswordCrypt", StringComparison.InvariantCultureIgnoreCase))
                {
                    password = item.Value.ToString().Trim('"');
                }
            }
            if(string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password))
            {
                return new KeyValuePair<string, string>("","");
            }
             password= DecryptSAPCredentials(password, true);
            return new KeyValuePair<string, string>(username, password);
        }

        /// <summary>
        /// Converts the Base64 input to bytes and decrypts it with TripleDES in ECB mode with PKCS7
        /// padding. With useHashing, the key is the 16-byte MD5 hash of its UTF-8 bytes; otherwise
        /// the raw UTF-8 bytes are used. Invalid Base64 or wrong padding makes the conversion or
        /// TransformFinalBlock throw.
        /// </summary>
        private string DecryptSAPCredentials(string cipherString, bool useHashing)
        {
            byte[] keyArray;
            byte[] toEncryptArray = Convert.FromBase64String(cipherString);
            string key = "<DECRYPTION_KEY>";
            if (useHashing)
            {
                var hashmd5 = new MD5CryptoServiceProvider();
                keyArray = hashmd5.ComputeHash(UTF8Encoding.UTF8.GetBytes(key));
                hashmd5.Clear();
            }
            else
                keyArray = UTF8Encoding.UTF8.GetBytes(key);

            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            tdes.Key = keyArray;
            tdes.Mode = CipherMode.ECB;
            tdes.Padding = PaddingMode.PKCS7;

            ICryptoTransform cTransform = tdes.CreateDecryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            tdes.Clear();
            string text = UTF8Encoding.UTF8.GetString(resultArray, 0, resultArray.Length);
            return   text;
        }

        


    }
}
