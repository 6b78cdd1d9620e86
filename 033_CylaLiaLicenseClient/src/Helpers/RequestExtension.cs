using CylaLia.License.Client.Exceptions;
using Newtonsoft.Json;
using System;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net;

namespace CylaLia.License.Client.Helpers
{
    /// <summary>
    /// Extension helpers for JSON over HttpClient, mapping failed license-server responses to
    /// exceptions, and string encryption.
    /// </summary>
    internal static class RequestExtension
    {
        /// <summary>
        /// Reads the whole body as a string before deserializing, so a JSON body of null yields
        /// default(T).
        /// </summary>
        public static async Task<T> ReadAsAsync<T>(this HttpContent content)
        {
            string data = await content.ReadAsStringAsync();
            T result = JsonConvert.DeserializeObject<T>(data);
            return result;
        }
        /// <summary>
        /// Both overloads send the object as UTF-8 JSON; the caller owns the returned response.
        /// </summary>
        internal static async Task<HttpResponseMessage> PostAsJsonAsync(this HttpClient client, string endpointAddr, object obj)
        {
            HttpContent content = new StringContent(JsonConvert.SerializeObject(obj), Encoding.UTF8, "application/json");
            var response = await client.PostAsync(endpointAddr, content);
            return response;
        }
        internal static async Task<HttpResponseMessage> PostAsJsonAsync<T>(this HttpClient client, string endpointAddr, T obj)
        {
            HttpContent content = new StringContent(JsonConvert.SerializeObject(obj), Encoding.UTF8, "application/json");
            var response = await client.PostAsync(endpointAddr, content);
            return response;
        }
        /// <summary>
        /// Always throws. NotFound maps to CT_LicenseServerNotFound and any other status to
        /// CT_PF_CannotConnectLicenceService. The message is the member name from nameof, followed
        /// by two spaces and the request URI when known.
        /// </summary>
        public static void ThrowException(this HttpResponseMessage resp , HttpRequestException ex)
        {
            var message = string.Empty;
            if (resp.StatusCode == HttpStatusCode.NotFound)
            {
                message = nameof(LicenseServerMessages.CT_LicenseServerNotFound)+"  "+resp.RequestMessage?.RequestUri?.ToString();
            }
            else
            {
                message = nameof(LicenseServerMessages.CT_PF_CannotConnectLicenceService) + "  " + resp.RequestMessage?.RequestUri?.ToString();
            }
            throw new LicenseServerException(message, ex.Message, ex);
        }
        /// <summary>
        /// The public key is RSA XML. The true flag selects OAEP padding, so with a 2048-bit key
        /// the UTF-8 text can be at most 214 bytes (256 - 2*20 - 2). The result is Base64.
        /// </summary>
        public static string EncryptRSA(this string textToEncrypt, string publicKeyString)
        {
            var bytesToEncrypt = Encoding.UTF8.GetBytes(textToEncrypt);
            using (var rsa = new RSACryptoServiceProvider(2048))
            {
                try
                {
                    // client encrypting data with public key issued by server                    
                    rsa.FromXmlString(publicKeyString.ToString());
                    var encryptedData = rsa.Encrypt(bytesToEncrypt, true);
                    var base64Encrypted = Convert.ToBase64String(encryptedData);
                    return base64Encrypted;
                }
                finally
                {
                    // Stops the imported key from being kept in the key container when the
                    // provider is disposed.
                    rsa.PersistKeyInCsp = false;
                }
            }
        }
        /// <summary>
        /// Input must be Base64 produced by Encrypt3DES with the same key and useHashing value.
        /// Otherwise the padding check throws CryptographicException.
        /// </summary>
        public static string Decrypt3DES(this string cipherString, string key, bool useHashing)
        {
            byte[] keyArray;
            //get the byte code of the string

            var toEncryptArray = Convert.FromBase64String(cipherString);
            if (useHashing)
            {
                //if hashing was used get the hash code with regards to your key
                MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
                keyArray = hashmd5.ComputeHash(UTF8Encoding.UTF8.GetBytes(key));
                //release any resource held by the MD5CryptoServiceProvider

                hashmd5.Clear();
            }
            else
            {
                //if hashing was not implemented get the byte code of the key
                keyArray = UTF8Encoding.UTF8.GetBytes(key);
            }

            //set the secret key for the tripleDES algorithm
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            // With hashing, MD5 gives a 16-byte key. Without hashing, the UTF-8 key must be 16 or
            // 24 bytes or this setter throws.
            tdes.Key = keyArray;
            //mode of operation. there are other 4 modes. 
            //We choose ECB(Electronic code Book)

            tdes.Mode = CipherMode.ECB;
            //padding mode(if any extra byte added)

            tdes.Padding = PaddingMode.PKCS7;
            // ECB and PKCS7 must match Encrypt3DES exactly, or decryption fails.
            ICryptoTransform cTransform = tdes.CreateDecryptor();
            var resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0,
                                 toEncryptArray.Length);
            //Release resources held by TripleDes Encryptor                
            tdes.Clear();
            //return the Clear decrypted TEXT
            return UTF8Encoding.UTF8.GetString(resultArray);
        }
        /// <summary>
        /// PKCS7 pads to whole 8-byte blocks. For example, 5 bytes become 8 bytes and 12 Base64
        /// characters, while 8 bytes become 16 bytes and 24 characters.
        /// </summary>
        public static string Encrypt3DES(this string toEncrypt, string key, bool useHashing)
        {
            byte[] keyArray;
            //get the byte code of the string


            var toEncryptArray = UTF8Encoding.UTF8.GetBytes(toEncrypt);
            if (useHashing)
            {
                //if hashing was used get the hash code with regards to your key
                MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
                keyArray = hashmd5.ComputeHash(UTF8Encoding.UTF8.GetBytes(key));
                //release any resource held by the MD5CryptoServiceProvider

                hashmd5.Clear();
            }
            else
            {
                //if hashing was not implemented get the byte code of the key
                keyArray = UTF8Encoding.UTF8.GetBytes(key);
            }

            //set the secret key for the tripleDES algorithm
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            tdes.Key = keyArray;
            //mode of operation. there are other 4 modes. 
            //We choose ECB(Electronic code Book)

            tdes.Mode = CipherMode.ECB;
            //padding mode(if any extra byte added)
            tdes.Padding = PaddingMode.PKCS7;

            ICryptoTransform cTransform = tdes.CreateEncryptor();
            //transform the specified region of bytes array to resultArray
            byte[] resultArray =
              cTransform.TransformFinalBlock(toEncryptArray, 0,
              toEncryptArray.Length);
            //Release resources held by TripleDes Encryptor
            tdes.Clear();
            //Return the encrypted data into unreadable string format
            return Convert.ToBase64String(resultArray, 0, resultArray.Length);
        }
        /// <summary>
        /// Expects Base64 from EncryptRSA. The XML key must include the private parameters.
        /// </summary>
        public static string DecryptRSA(this string textToDecrypt, string privateKeyString)
        {
            var bytesToDecrypt = Encoding.UTF8.GetBytes(textToDecrypt);

            using (var rsa = new RSACryptoServiceProvider(2048))
            {
                try
                {
                    rsa.FromXmlString(privateKeyString);

                    // The Base64 text itself is decoded here; decryption works on these bytes.
                    var resultBytes = Convert.FromBase64String(textToDecrypt);
                    var decryptedBytes = rsa.Decrypt(resultBytes, true);
                    var decryptedData = Encoding.UTF8.GetString(decryptedBytes);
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
