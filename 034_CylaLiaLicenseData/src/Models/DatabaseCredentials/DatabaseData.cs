/*
 * Holds one database login and turns it into a connection string, choosing the format from
 * BoDbType.
 */
namespace CylaLia.License.Data.Models.DatabaseCredentials
{
    public class DatabaseData
    {
        public DatabaseData(string serverAddres, string companyName, string userName, string password, int bodbType)
        {
            ServerAddres = serverAddres;
            CompanyName = companyName;
            UserName = userName;
            Password = password;
            BoDbType = bodbType;
        }
        public string ServerAddres { get; set; }
        public string CompanyName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public int BoDbType { get; set; }


        public string tempValue { get; set; }
        /// <summary>
        /// Always names the master database, whatever CompanyName holds.
        /// </summary>
        private string GetSQLConnectionString { get { return string.Format("Server={0};Database=master;User Id={1};password={2};MultipleActiveResultSets=True;", ServerAddres, UserName, Password); } }
        private string GetHANAConnectionString { get { return string.Format("DRIVER=HDBODBC32;UID={0};PWD={1};SERVERNODE={2};MultipleActiveResultSets=True", UserName, Password, ServerAddres); } }


        /// <summary>
        /// BoDbType 9 yields the HANA ODBC form, for example
        /// DRIVER=HDBODBC32;UID=u;PWD=p;SERVERNODE=host;... Any other value, including 0, yields
        /// the SQL Server form.
        /// </summary>
        public string GetConnectionString
        {
            get
            {
                if (BoDbType == 9)
                    return GetHANAConnectionString;
                else
                    return GetSQLConnectionString;

            }
        }
    }
}
