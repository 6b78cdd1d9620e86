/*
 * Second-format XML record tying a company and database address to a licence UID.
 */
namespace CylaLia.LicenseServer.API.DataStructures.XmlStructureV2
{
    public class CompanyLicensesXmlV2
    {
        public string CompanyName { get; set; }
        public string LicenceUid { get; set; }
        public string DBServerAddress { get; set; }
    }
}
