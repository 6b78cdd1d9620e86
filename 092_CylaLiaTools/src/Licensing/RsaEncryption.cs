/*
 * Keeps one RSA key pair on disk for the process and offers static helpers for RSA-OAEP
 * encryption, decryption and MD5 hashing. The static Instance is built when the type is
 * initialised. Its constructor creates the data folder, then either loads both key files or, if
 * either one is missing, generates a 2048-bit pair, saves it and reloads it. The public key is
 * written as plain text; the private key is written only through CryptorEngine.Encrypt and read
 * back through CryptorEngine.Decrypt. Load and save failures are logged and returned as false
 * rather than thrown.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using NLog;

namespace CylaLia.Tools.Licensing
{
    public class RsaEncryption
    {
        private string publicKeyString;
        private string privateKeyString;

        public string PublicKeyString { get { return publicKeyString; } set { publicKeyString = value; } }

        public string PrivateKeyString { get { return privateKeyString; } set { privateKeyString = value; } }
        /// <summary>
        /// This is declared before instance because static initialisers run in textual order, so
        /// log is assigned before the constructor can call log.Warn.
        /// </summary>
        public static NLog.Logger log = LogManager.GetLogger("PluginLogger");
        private static RsaEncryption instance = new RsaEncryption();
        private readonly string PRIVATE_KEY_FILE = "serverprivate_{0}.dat";
        private readonly string PUBLIC_KEY_FILE = "serverpublic_{0}.dat";

        public RsaEncryption()
        {
            // CreateDirectory creates every missing level of the path, so the key files below can
            // be written even when none of the folders exist yet.
            if (!Directory.Exists(LicenseServerDataFolderPath))
            {
                Directory.CreateDirectory(LicenseServerDataFolderPath);
            }
            publicKeyString = string.Empty;
            privateKeyString = string.Empty;
            // Both files must exist; a lone private or public file counts as missing, and a newly
            // generated pair overwrites it.
            if (KeysExists())
            {
                if (!LoadSavedKeys())
                {
                    log.Warn("Can't read data keys");
                }
            }
            else
            {
                RSACryptoServiceProvider RSA = new RSACryptoServiceProvider(2048);
                RSAParameters privKey = RSA.ExportParameters(true);
                RSAParameters pubKey = RSA.ExportParameters(false);
                // These locals shadow the fields, so the fields stay empty until LoadSavedKeys
                // below reads the files back.
                string publicKeyString = GetKeyString(pubKey);
                string privateKeyString = GetKeyString(privKey);
                SavePublicKey(publicKeyString);
                SavePrivateKey(privateKeyString);
                if (!LoadSavedKeys())
                {
                    log.Warn("Can't read data keys first saved");
                }
            }
        }

        public static RsaEncryption Instance { get { return instance; } }

        /// <summary>
        /// Hashes the ASCII bytes of the input, so every non-ASCII character is encoded as '?'
        /// before hashing. The 16-byte digest comes back as 32 uppercase hex digits; for example, a
        /// byte of value 10 becomes 0A.
        /// </summary>
        public static string CalculateMD5Hash(string input)
        {
            MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
            byte[] hash = md5.ComputeHash(inputBytes);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("X2"));
            }
            return sb.ToString();
        }

        public string LicenseServerDataFolderPath
        {
            get
            {
                // The path is rebuilt on every read, from the machine-wide application data
                // folder.
                string programfiles = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
                return Path.Combine(programfiles, "CylaLia", "CylaLia WMS", "Server", "ServerData");
            }
        }

        public string PrivateKeyPath
        {
            get
            {
                return Path.Combine(LicenseServerDataFolderPath, GetPRIVATE_KEY_FILE());
            }
        }

        public string PublicKeyPath
        {
            get
            {
                return Path.Combine(LicenseServerDataFolderPath, GetPUBLIC_KEY_FILE());
            }
        }

        /// <summary>
        /// Key file names carry the process bitness: a 64-bit process uses serverprivate_x64.dat
        /// and serverpublic_x64.dat, and a 32-bit one uses its own x32 pair.
        /// </summary>
        private string GetApplicationArchitecture()
        {
            if (!Environment.Is64BitProcess)
                return "x32";
            return "x64";
        }

        private string GetPRIVATE_KEY_FILE()
        {
            return String.Format(PRIVATE_KEY_FILE, GetApplicationArchitecture());
        }

        private string GetPUBLIC_KEY_FILE()
        {
            return String.Format(PUBLIC_KEY_FILE, GetApplicationArchitecture());
        }

        private bool KeysExists()
        {
            return File.Exists(PrivateKeyPath) && File.Exists(PublicKeyPath);
        }

        private bool LoadSavedKeys()
        {
            if (KeysExists() == false)
                return false;
            // && stops after a failed private load, so PublicKeyString keeps its previous value in
            // that case.
            return LoadPrivateKey() && LoadPublicKey();

        }

        private bool LoadPrivateKey()
        {
            try
            {
                if (File.Exists(PrivateKeyPath))
                {
                    PrivateKeyString = License.Client.CryptorEngine.Decrypt(File.ReadAllText(PrivateKeyPath), true);
                    return true;
                }
            }
            catch (Exception e)
            {
                // Only the stack trace is logged, not the exception message, and the caller just
                // sees false.
                log.Error(e.StackTrace);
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
            catch (Exception e)
            {
                log.Error(e.StackTrace);
            }

            return false;
        }

        private bool SavePrivateKey(string keyBody)
        {
            try
            {
                // The old file is deleted before writing; if the write then fails, no private key
                // file remains and the next construction generates a new pair.
                if (File.Exists(PrivateKeyPath))
                    File.Delete(PrivateKeyPath);
                File.WriteAllText(PrivateKeyPath, License.Client.CryptorEngine.Encrypt(keyBody, true));
                return true;
            }
            catch (Exception e)
            {
                log.Error(e.StackTrace);
            }
            return false;


        }

        private bool SavePublicKey(string keyBody)
        {

            try
            {
                if (File.Exists(PublicKeyPath))
                    File.Delete(PublicKeyPath);
                File.WriteAllText(PublicKeyPath, keyBody);
                return true;
            }
            catch (Exception e)
            {
                log.Error(e.StackTrace);
            }
            return false;


        }

        /// <summary>
        /// Serialises the RSAParameters struct with XmlSerializer; the constructor calls it with
        /// both the public-only export and the full private export, whatever the parameter name
        /// says.
        /// </summary>
        public static string GetKeyString(RSAParameters publicKey)
        {
            var sw = new StringWriter();
            var xs = new XmlSerializer(typeof(RSAParameters));
            xs.Serialize(sw, publicKey);
            return sw.ToString();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoOptimization)]
        public static string Encrypt(string textToEncrypt, string publicKeyString)
        {
            // The text is UTF-8 encoded and encrypted with OAEP padding (the true argument), and
            // the result is returned as Base64. With a 2048-bit key and SHA-1 OAEP, the plaintext
            // may be at most 256 - 2*20 - 2 = 214 bytes; longer input makes rsa.Encrypt throw.
            byte[] bytesToEncrypt = Encoding.UTF8.GetBytes(textToEncrypt);

            using (var rsa = new RSACryptoServiceProvider(2048))
            {
                try
                {
                    // client encrypting data with public key issued by server                    
                    rsa.PersistKeyInCsp = false;
                    rsa.FromXmlString(publicKeyString);                    
                    return Convert.ToBase64String(rsa.Encrypt(bytesToEncrypt, true));
                }
                finally
                {
                    rsa.PersistKeyInCsp = false;
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoOptimization)]
        public static string Decrypt(string textToDecrypt, string privateKeyString)
        {
            byte[] bytesToDecrypt = Encoding.UTF8.GetBytes(textToDecrypt);

            using (var rsa = new RSACryptoServiceProvider(2048))
            {
                try
                {
                    // server decrypting data with private key                    
                    rsa.FromXmlString(privateKeyString);

                    // Expects Base64 such as Encrypt produces. Bad Base64 throws FormatException,
                    // and a wrong key or padding throws CryptographicException; neither is caught
                    // here.
                    byte[] bytesCypherText = Convert.FromBase64String(textToDecrypt);
                    byte[] plainTextBytes = rsa.Decrypt(bytesCypherText, true);
                    string plainTextData = Encoding.UTF8.GetString(plainTextBytes);
                    return plainTextData.ToString();
                }
                finally
                {
                    rsa.PersistKeyInCsp = false;
                }
            }
        }

    }
}
