/*
 * Encrypts and decrypts strings with AES in CBC mode under a caller-supplied key. Each encryption
 * draws a fresh IV and puts it in front of the ciphertext, and decryption reads it back from
 * there, so the two byte methods must be used as a pair. The string methods wrap the same format
 * in Base64 for storage as text.
 */
using CylaLia.PDC.Data.Model;
using System;
using System.IO;
using System.Security.Cryptography;

namespace CylaLia.PDC.Data.Security
{
    public static class CryptographyHelper
    {
        /// <summary>
        /// Key must be a valid AES key length (16, 24 or 32 bytes), or assigning it to the Aes
        /// object throws.
        /// </summary>
        public static byte[] EncryptStringToBytes_Aes(string plainText, byte[] Key)
        {
            byte[] encrypted, iv, combinedIvCt;
            using (Aes aesAlg = Aes.Create())
            {

                aesAlg.Key = Key;
                // A random IV on each call means the same text and key give different output every
                // time.
                aesAlg.GenerateIV();
                iv = aesAlg.IV;
                aesAlg.Mode = CipherMode.CBC;

                ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        // Disposing the writer closes the CryptoStream, which writes the final
                        // padded block; this must happen before msEncrypt.ToArray reads the bytes.
                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                        {
                            swEncrypt.Write(plainText);
                        }
                        encrypted = msEncrypt.ToArray();
                    }
                }
            }
            // Layout is [IV][ciphertext]. Example: a 5-character ASCII string pads to one 16-byte
            // block, giving 16 + 16 = 32 bytes.
            combinedIvCt = new byte[iv.Length + encrypted.Length];
            Array.Copy(iv, 0, combinedIvCt, 0, iv.Length);
            Array.Copy(encrypted, 0, combinedIvCt, iv.Length, encrypted.Length);
            return combinedIvCt;
        }
        public static string DecryptStringFromBytes_Aes(byte[] cipherTextCombined, byte[] Key)
        {
            string plaintext = null;

            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = Key;
                // BlockSize is 128 bits, so the IV is the first 16 bytes of the input.
                byte[] iv = new byte[aesAlg.BlockSize / 8];
                // Input shorter than 16 bytes gives a negative length here and throws.
                byte[] cipherText = new byte[cipherTextCombined.Length - iv.Length];

                Array.Copy(cipherTextCombined, iv, iv.Length);
                Array.Copy(cipherTextCombined, iv.Length, cipherText, 0, cipherText.Length);

                aesAlg.IV = iv;
                aesAlg.Mode = CipherMode.CBC;
                ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

                using (MemoryStream msDecrypt = new MemoryStream(cipherText))
                {
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    {
                        using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                        {
                            plaintext = srDecrypt.ReadToEnd();
                        }
                    }
                }
            }
            return plaintext;
        }
        /// <summary>
        /// Base64 lets the binary [IV][ciphertext] result be kept in text settings; DecryptString
        /// expects exactly this form.
        /// </summary>
        public static string EncryptString(string plainText, byte[] Key) =>
            System.Convert.ToBase64String(EncryptStringToBytes_Aes(plainText, Key));
        public static string DecryptString(string cipherTextCombined, byte[] Key) =>
            DecryptStringFromBytes_Aes(System.Convert.FromBase64String(cipherTextCombined), Key);
    }
}
