/*
 * Keeps an RSA key pair for the licence server in the ServerData folder. The public key is saved
 * as plain text and the private key is passed through CryptorEngine.Encrypt before saving. On
 * construction the pair is loaded if both files exist; otherwise a new 2048-bit pair is generated,
 * saved and read back. The static Encrypt and Decrypt use OAEP with a key string supplied by the
 * caller, and CalculateMD5Hash gives an uppercase hex digest.
 */
using CylaLia.License.Client;
using NLog;
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;

namespace CylaLia.LicenseServer.API.Tools
{
    public class RsaEncryption
    {
        public static Logger log = LogManager.GetLogger("PluginLogger");
        /// <summary>
        /// Created when the type is first used, so touching the class reads or generates the key
        /// files. The constructor is also public, and each extra instance repeats the same
        /// load-or-generate step.
        /// </summary>
        private static RsaEncryption instance = new RsaEncryption();

        private readonly string PRIVATE_KEY_FILE = "serverprivate.dat";
        private readonly string PUBLIC_KEY_FILE = "serverpublic.dat";
        public string PublicKeyString { get => publicKeyString; set => publicKeyString = value; }
        public string PrivateKeyString {
            get => privateKeyString;
            set => privateKeyString = value;
        }

        public static RsaEncryption Instance { get => instance;  }
        private string publicKeyString;
        private string privateKeyString;


        /// <summary>
        /// If only one of the two files exists, KeysExists is false and a fresh pair overwrites
        /// both. When loading fails, only a warning is logged and the key strings stay empty.
        /// </summary>
        public RsaEncryption()
        {
            this.publicKeyString = String.Empty;
            this.privateKeyString = String.Empty;

            if (KeysExists())
            {
                if (!LoadSavedKeys())
                {
                    log.Warn("Can't read data keys");
                }
            }
            else
            {
                var RSA = new RSACryptoServiceProvider(2048);
                var privateParams = RSA.ExportParameters(true);
                var publicParams = RSA.ExportParameters(false);

                var pKeyS = GetKeyString(publicParams);
                var PrivKeyS = GetKeyString(privateParams);

                SavePublicKey(pKeyS);
                SavePrivateKey(PrivKeyS);
                // Reading back from disk means the in-memory strings come from the decrypted saved
                // files, not straight from the generator.
                if (!LoadSavedKeys())
                {
                    log.Warn("Can't read data keys first saved");
                }
            }
        }

        /// <summary>
        /// Uses ASCII, so characters outside ASCII are encoded as '?'. Each hash byte becomes two
        /// uppercase hex digits (0x0A gives "0A"), giving 32 characters.
        /// </summary>
        public static string CalculateMD5Hash(string input)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
                byte[] hash = md5.ComputeHash(inputBytes);

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < hash.Length; i++)
                {
                    sb.Append(hash[i].ToString("X2"));
                }
                return sb.ToString();
            }
        }

        public string LicenseServerDataFolderPath
        {
            get
            {
                // The licence server's ServerData folder (FileManager names and creates it).
                return CylaLia.License.Data.Tools.FileManager.ServerDataFolder;
            }
        }
        public string  PrivateKeyPath { get {
                return Path.Combine(LicenseServerDataFolderPath, PRIVATE_KEY_FILE);
            }
        }
        public string PublicKeyPath
        {
            get
            {
                return Path.Combine(LicenseServerDataFolderPath, PUBLIC_KEY_FILE);
            }
        }
        private bool KeysExists()
        {
            if (!File.Exists(PrivateKeyPath))
                return false;
            if (!File.Exists(PublicKeyPath))
                return false;
            return true;
        }

        private bool LoadSavedKeys()
        {
            if (!KeysExists())
                return false;
            // The public key is read only when the private key loaded successfully.
            return LoadPrivateKey() && LoadPublicKey();
        }

        private bool LoadPrivateKey()
        {
            try
            {
                if (File.Exists(PrivateKeyPath))
                {
                    // Reverses the CryptorEngine.Encrypt call used in SavePrivateKey, with the
                    // same flag.
                    PrivateKeyString = CryptorEngine.Decrypt(File.ReadAllText(PrivateKeyPath), true);

                    return true;
                }
            }
            catch ( Exception ex)
            {
                // Only the stack trace is logged, not the exception message.
                log.Error(ex.StackTrace);
            }
            return false;
        }
        private bool LoadPublicKey()
        {
            try
            {
                if (File.Exists(PublicKeyPath))
                {
                    PublicKeyString = File.ReadAllText(PublicKeyPath);

                    return true;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.StackTrace);
            }
            return false;
        }
        private bool SavePrivateKey(string keyBody)
        {
            try
            {
                if (File.Exists(PrivateKeyPath))
                {
                    File.Delete(PrivateKeyPath);
                }
                File.WriteAllText(PrivateKeyPath, CryptorEngine.Encrypt(keyBody, true));
                return true;
            }
            catch (Exception ex)
            {
                log.Error(ex.StackTrace);
            }
            return false;
        }
        private bool SavePublicKey(string keyBody)
        {
            try
            {
                if (File.Exists(PublicKeyPath))
                {
                    File.Delete(PublicKeyPath);
                }
                File.WriteAllText(PublicKeyPath, keyBody);
                return true;
            }
            catch (Exception ex)
            {
                log.Error(ex.StackTrace);
            }
            return false;
        }

        /// <summary>
        /// Serializes the parameters as XML. When given private parameters exported with true, the
        /// private fields are included as well.
        /// </summary>
        public static string GetKeyString(RSAParameters publicKey)
        {
            var sw = new System.IO.StringWriter();
            var xs = new XmlSerializer(typeof(RSAParameters));
            xs.Serialize(sw, publicKey);
            return sw.ToString();
        }


        /// <summary>
        /// Encodes as UTF-8, encrypts with OAEP padding (the true argument) and returns Base64.
        /// With a 2048-bit key and SHA-1 OAEP, input over 214 bytes throws CryptographicException.
        /// </summary>
        public static string Encrypt(string textToEncrypt, string publicKeyString)
        {
            var bytesToEncrypt = System.Text.Encoding.UTF8.GetBytes(textToEncrypt);

            using (var rsa = new RSACryptoServiceProvider(2048))
            {
                try
                {
                    rsa.FromXmlString(publicKeyString.ToString());
                    var encryptedData = rsa.Encrypt(bytesToEncrypt, true);
                    var base64Encrypted = Convert.ToBase64String(encryptedData);

                    return base64Encrypted;
                }
                finally
                {
                    // Runs even when encryption throws, so the imported key is not kept in a key
                    // container.
                    rsa.PersistKeyInCsp = false;
                }
            }
        }




        /// <summary>
        /// Expects Base64 produced by Encrypt with the matching public key, and returns the UTF-8
        /// text.
        /// </summary>
        public static string Decrypt(string textToDecrypt, string privateKeyString)
        {            
            using (var rsa = new RSACryptoServiceProvider(2048))
            {
                try
                {
                    rsa.FromXmlString(privateKeyString);
                    var resultBytes = Convert.FromBase64String(textToDecrypt);
                    var decryptedBytes = rsa.Decrypt(resultBytes, true);
                    var decryptedData = System.Text.Encoding.UTF8.GetString(decryptedBytes);
                    return decryptedData.ToString();
                }
                finally
                {
                    rsa.PersistKeyInCsp = false;
                }
            }
        }
    }
}
