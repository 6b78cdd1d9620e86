/*
 * Holds database credentials that arrive encrypted and yields plain values on demand. The
 * constructor stores the user name and password unread, so UserName and Password stay null until
 * Decrypt runs with a salt.
 */
using CylaLia.License.Data;
using CylaLia.License.Data.Models.DatabaseCredentials;
using System;

namespace CylaLia.License.Client
{
    public class DbData
    {
        public string Password { get; private set; }

        public string UserName { get; private set; }

        public string TableName { get; private set; }

        private string EncryptedPassword;

        private string EncryptedUsername;

        public DbData(string username, string password, string tablename)
        {
            EncryptedUsername = username;
            EncryptedPassword = password;
            TableName = tablename;
        }

        public void Decrypt(string salt)
        {
            if(string.IsNullOrEmpty(salt))
            {
                throw new Exception("Salt value cannot be null");
            }
            // The array returned is read as the user name at index 0 and the password at index 1.
            string[] credentials = DatabaseCredentials.DecryptCredentials(EncryptedUsername, EncryptedPassword, salt);
            UserName = credentials[0];
            Password = credentials[1];

        }
    }
}
