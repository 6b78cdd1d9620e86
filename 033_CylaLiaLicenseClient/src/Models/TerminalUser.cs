/*
 * Terminal user record whose strings start empty and whose flag starts false. Each of the three
 * Crypt properties stores nothing of its own. Its getter passes the matching plain property
 * through CryptorEngine.Encrypt, and its setter stores CryptorEngine.Decrypt of the given text
 * into that property.
 */
namespace CylaLia.License.Client.Models
{
    public class TerminalUser
    {
        public TerminalUser()
        {
            UserCode = "";
            EmployeeName = "";
            EmployeePassword = "";
            SapName = "";
            SapPassword = "";
            IsActive = false;
        }

        public string UserCode { get; set; }

        public string EmployeeName { get; set; }

        public string EmployeePassword { get; set; }

        public string SapName { get; set; }

        public string SapPassword { get; set; }

        /// <summary>
        /// Recomputed on every read, so changing UserCode changes this value, and assigning here
        /// overwrites UserCode.
        /// </summary>
        public string UserCodeCrypt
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

        public string SapPasswordCrypt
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
        public string EmployeePasswordCrypt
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

        public bool IsActive { get; set; }
    }
}
