/*
 * Settable data holder for a company's name, NIP and version strings.
 */
namespace CylaLia.License.Client.Models
{
    public class PremiumCompany
    {
        public string CompanyName { get; set; }
        public string CompanyNIP { get; set; }
        public string CompanyVersion { get; set; }
    }
}
