/*
 * Plain holder linking a company name and database server address to a licence UID.
 */
namespace CylaLia.LicenseServer.API.DataStructures
{
    public class CompanyFile
    {
        public string CompanyName { get; set; }

        public string LicenceUid { get; set; }

        public string DBServerAddress { get; set; }
    }
}
