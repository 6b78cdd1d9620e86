/*
 * One stored login, keyed by server instance, schema and user name, together with its password.
 */
namespace CylaLia.AppEngine.Integration.SAP.Services.Users
{
    public class Credentials
    {
        public string ServerInsance { get; set; }
        public string Schema { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
