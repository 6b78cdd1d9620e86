/*
 * Terminal user record holding a code, an employee name and password, a SapName and SapPassword,
 * and an active flag. Each value is exposed through a property that reads or writes its public
 * field directly. A default instance, and AssignFixedPass, put the fixedpass constant in place of
 * the code and both passwords. ToString packs all six values into one delimited line.
 */
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace CylaLia.ServiceManager.TerminalLicensing.Models
{
    public class WpfTerminalUser : BindableObject, CylaLia.License.Data.Models.TerminalUsers.ITerminalUser
    {
        public const string fixedpass ="!#zcthO";
        public string usercode;
        public string employeename;
        public string employeepassword;
        public string sapname;
        public string sappassword;
        public bool isactive;

        public string UserCode
        {
            get
            {
                return usercode;
            }
            set
            {
                usercode = value;
            }
        }

        public string EmployeeName
        {
            get
            {
                return employeename;
            }
            set
            {
                employeename = value;
            }
        }

        public string EmployeePassword
        {
            get
            {
                return employeepassword;
            }
            set
            {
                employeepassword = value;
            }
        }

        public string SapName
        {
            get
            {
                return sapname;
            }
            set
            {
                sapname = value;
            }
        }

        public string SapPassword
        {
            get
            {
                return sappassword;
            }
            set
            {
                sappassword = value;
            }
        }

        public bool IsActive
        {
            get
            {
                return isactive;
            }
            set
            {
                isactive = value;
            }
        }

        /// <summary>
        /// Assigns through the properties, which here has the same effect as setting the fields.
        /// </summary>
        public WpfTerminalUser(string code, string username, string userpass, string sapuser, string sappass, bool isactive) 
        {
            this.EmployeeName = username;
            this.EmployeePassword = userpass;
            this.SapName = sapuser;
            this.SapPassword = sappass;
            this.IsActive = isactive;
            this.UserCode = code;
        }
        /// <summary>
        /// Default user: the code and both passwords are set to fixedpass, both names to "unknown",
        /// and the user is inactive.
        /// </summary>
        public WpfTerminalUser() : this(fixedpass,"unknown", fixedpass, "unknown", fixedpass, false) 
        {

        }

        /// <summary>
        /// Writes the fields directly and leaves the names and IsActive unchanged.
        /// </summary>
        public void AssignFixedPass() 
        {
            this.usercode = fixedpass;
            this.employeepassword = fixedpass;
            this.sappassword = fixedpass;
        }
        public override string ToString() 
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(this.UserCode);
            // Fields are joined with a triple-backtick separator in the order code, employee name,
            // employee password, SapName, SapPassword, active. For example:
            // C1```Ann```p```s```q```True, followed by a line break.
            sb.Append("```");
            sb.Append(this.EmployeeName);
            sb.Append("```");
            sb.Append(this.EmployeePassword);
            sb.Append("```");
            sb.Append(this.SapName);
            sb.Append("```");
            sb.Append(this.SapPassword);
            sb.Append("```");
            // IsActive renders as True or False; that text holds no braces, so AppendFormat adds
            // it unchanged.
            sb.AppendFormat(this.IsActive.ToString());
            sb.AppendLine();
            return sb.ToString();

        }
    }
}
