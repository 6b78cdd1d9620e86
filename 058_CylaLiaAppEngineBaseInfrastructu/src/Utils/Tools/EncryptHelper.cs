/*
 * Encrypts and decrypts strings with AES. The key and IV are derived with PBKDF2 from a fixed
 * passphrase and salt, so Decrypt rebuilds exactly the values Encrypt used. Plaintext is handled
 * as UTF-16 bytes and ciphertext as Base64.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace CylaLia.AppEngine.Base.Infrastructure.Utils.Tools
{
    internal static class EncryptHelper
    {
        private const string EncryptionKey = "<encryption-key>";
        private const string Salt = "<encryption-salt>";

        internal static string Encrypt(string encryptString)
        {
            byte[] clearBytes = Encoding.Unicode.GetBytes(encryptString);

            using (Aes encryptor = Aes.Create())
            {
                Rfc2898DeriveBytes pdb =
                    new Rfc2898DeriveBytes(EncryptionKey, Encoding.ASCII.GetBytes(Salt));
                // The first 32 derived bytes become the key and the next 16 the IV, so the same
                // plaintext always gives the same ciphertext.
                encryptor.Key = pdb.GetBytes(32);
                encryptor.IV = pdb.GetBytes(16);
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, encryptor.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(clearBytes, 0, clearBytes.Length);
                        // Closing flushes the final padded block into ms before ms.ToArray reads
                        // it.
                        cs.Close();
                    }

                    encryptString = Convert.ToBase64String(ms.ToArray());
                }
            }

            return encryptString;
        }

        internal static string Decrypt(string cipherText)
        {
            // Restores '+' characters that URL form decoding turns into spaces; without this,
            // FromBase64String would reject the text.
            cipherText = cipherText.Replace(" ", "+");
            var cipherBytes = Convert.FromBase64String(cipherText);
            using (Aes encryptor = Aes.Create())
            {
                Rfc2898DeriveBytes pdb =
                    new Rfc2898DeriveBytes(EncryptionKey, Encoding.ASCII.GetBytes(Salt));
                encryptor.Key = pdb.GetBytes(32);
                encryptor.IV = pdb.GetBytes(16);
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, encryptor.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(cipherBytes, 0, cipherBytes.Length);
                        cs.Close();
                    }

                    // Must use Encoding.Unicode, the encoding Encrypt applied to the plaintext.
                    cipherText = Encoding.Unicode.GetString(ms.ToArray());
                }
            }

            return cipherText;
        }
    }
}
