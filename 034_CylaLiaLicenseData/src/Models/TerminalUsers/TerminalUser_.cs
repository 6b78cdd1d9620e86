/*
 * Terminal user that implements ITerminalUser_. The user code, employee password and SAP password
 * each have an encrypted twin that CryptorEngine computes on every access, and setting a twin
 * decrypts into the plain property. EmployeeName and SapName have no encrypted form.
 */
using System;
using CylaLia.License.Client;

namespace CylaLia.License.Data.Models.TerminalUsers
{
    public class TerminalUser_ : ITerminalUser_
    {
        /// <summary>
        /// Starts every string as empty so the encrypted getters receive an empty string rather
        /// than null.
        /// </summary>
        public TerminalUser_() 
        {
            UserCode = "";
            EmployeeName = "";
            EmployeePassword = "";
            SapName = "";
            SapPassword = "";
            IsActive = false;
        }

        public String UserCode { get; set; }
        /// <summary>
        /// Derived on each get from UserCode; assigning it overwrites UserCode with the decrypted
        /// text.
        /// </summary>
        public String UserCodeCrypt
        {
            get
            {
                return CryptorEngine.Encrypt(UserCode, true);
            }
            set
            {
                UserCode = CryptorEngine.Decrypt(value, true);
            }
        }

        public String EmployeeName { get; set; }
        public String EmployeePassword { get; set; }
        public String EmployeePasswordCrypt
        {
            get
            {
                return CryptorEngine.Encrypt(EmployeePassword, true);
            }
            set
            {
                EmployeePassword = CryptorEngine.Decrypt(value, true);
            }
        }

        public String SapName { get; set; }
        public String SapPassword { get; set; }
        /// <summary>
        /// Same pattern as the other encrypted twins, backed by SapPassword.
        /// </summary>
        public String SapPasswordCrypt
        {
            get
            {
                return CryptorEngine.Encrypt(SapPassword, true);
            }
            set
            {
                SapPassword = CryptorEngine.Decrypt(value, true);
            }
        }

        public Boolean IsActive { get; set; }
    }
}
