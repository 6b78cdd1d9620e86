/*
 * Holds an employee's username and password in plain fields, each with an encrypted twin property
 * that CryptorEngine computes on each access. Both fields start as empty strings, so the encrypted
 * getters receive an empty string rather than null on a fresh object.
 */
using System;
using CylaLia.License.Client;

namespace CylaLia.License.Data.Models.TerminalUsers
{
    public class SapEmployee
    {
        public String EmployeeUsername;
        public String EmployeePassword;

        public SapEmployee() 
        {
            EmployeePassword = "";
            EmployeeUsername = "";
        }

        /// <summary>
        /// Get encrypts the current plain username, and set decrypts into it. The plain field is
        /// the only storage.
        /// </summary>
        public String EmployeeUsernameCrypt
        {
            get
            {
                return CryptorEngine.Encrypt(EmployeeUsername, true);
            }
            set
            {
                EmployeeUsername = CryptorEngine.Decrypt(value, true);
            }
        }

        /// <summary>
        /// Works the same way for the password.
        /// </summary>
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
    }
}
