/*
 * Keeps a barcode in plain text and exposes an encrypted form computed through CryptorEngine on
 * each read. Assigning the encrypted form decrypts it back into BarCode.
 */
using System;
using System.Xml.Serialization;
using CylaLia.License.Client;

namespace CylaLia.License.Data.Models.TerminalUsers
{
    public class SapBarcode
    {
        public SapBarcode()
        {
            BarCode = "";
        }

        public String BarCode { get; set; }

        /// <summary>
        /// Nothing is cached: each get encrypts the current BarCode again, and each set replaces
        /// BarCode with the decrypted value.
        /// </summary>
        public String BarCodeCrypt
        {
            get
            {
                return CryptorEngine.Encrypt(BarCode, true);
            }
            set
            {
                BarCode = CryptorEngine.Decrypt(value, true);
            }
        }
    }
}
